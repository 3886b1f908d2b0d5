/*
 * A shared first-in, first-out queue of KartJob objects stored in a linked list and created on
 * first access to Instance. Push appends at the tail and Pop removes from the head.
 */
using System.Collections.Generic;

/// <summary>
/// 任务队列
/// </summary>
public class KartJobQueue
{
    public static KartJobQueue instance_ = null;
    private LinkedList<KartJob> jobQueue_ = new LinkedList<KartJob>();

    public void Clear()
    {
        jobQueue_.Clear();
    }

    public bool IsEmpty()
    {
        return jobQueue_.Count == 0;
    }

    public KartJob Pop()
    {
        // Pop returns null on an empty queue instead of throwing, so callers can test the result
        // or call IsEmpty first.
        if (IsEmpty())
        {
            return null;
        }

        KartJob job = this.jobQueue_.First.Value;
        this.jobQueue_.RemoveFirst();

        return job;
    }

    public void Push(KartJob job)
    {
        jobQueue_.AddLast(job);
    }

    public static KartJobQueue Instance
    {
        get
        {
            if (null == instance_)
            {
                instance_ = new KartJobQueue();
            }
            return instance_;
        }
    }
}
