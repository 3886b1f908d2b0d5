/*
 * Counts users of a login-wait overlay by string tag. StartLoading creates the overlay once,
 * records the tag and shows it. StopLoading removes a tag and hides the overlay only when no tag
 * remains. The overlay's RushUILoading reports stops back through OnUIStopEvent, which Load hooks
 * up, and Instance creates the shared object and runs Init.
 */
using System.Collections.Generic;
using UnityEngine;

public class RushUIManager
{
    private static RushUIManager instance_;
    private GameObject loading_obj;

    private List<string> tagCollection;
    private RushUILoading loading;

    public RushUIManager()
    {
    }

    public void AllStopLoading()
    {
        if (tagCollection != null)
        {
            tagCollection.Clear();
            // Clearing first leaves the list empty, so StopLoading(null) goes straight to the hide
            // path.
            StopLoading(null);
        }
    }

    /// <summary>
    /// Only Instance calls this; until it runs, the null checks make StartLoading, StopLoading and
    /// AllStopLoading do nothing.
    /// </summary>
    private void Init()
    {
        if (tagCollection == null)
        {
            tagCollection = new List<string>();
        }
    }

    public void Load()
    {
        string path = "Prefabs/default/controller/ui_login_wait";
        // Instantiates only when the prefab resource exists and no overlay exists yet, so repeated
        // StartLoading calls reuse one overlay.
        if (Resources.Load(path) != null && loading_obj == null)
        {
            loading_obj = (GameObject)GameObject.Instantiate(Resources.Load(path));

            // Unity names an instantiated copy with a (Clone) suffix, so this finds the object
            // just created.
            loading = GameObject.Find("ui_login_wait(Clone)").GetComponent<RushUILoading>();
            if (loading != null)
            {
                loading.DelegateStopEvent = OnUIStopEvent;
            }
        }
    }

    public void OnUIStopEvent(int type, string tag)
    {
        if (loading_obj != null && tagCollection.Count > 0)
        {
            switch (type)
            {
                // Type 0 ends only the given tag, type 1 clears every tag, and other values are
                // ignored.
                case 0:
                    StopLoading(tag);
                    break;
                case 1:
                    AllStopLoading();
                    break;
            }
        }
    }

    public void StartLoading(string tag, short time = 10)
    {
        Load();
        if (tagCollection != null)
        {
            if (!tagCollection.Contains(tag))
            {
                tagCollection.Add(tag);
            }

            if (loading_obj != null)
            {
                loading_obj.SetActive(true);
            }

            if (loading != null)
            {
                loading.StartLoading(tag, time);
            }
        }
    }

    public void StopLoading(string tag)
    {
        if (tagCollection != null)
        {
            if (tagCollection.Contains(tag))
            {
                tagCollection.Remove(tag);
            }

            // Each tag is stored once. Example: with tags a and b active, StopLoading("a") leaves
            // b and the overlay stays up, while StopLoading("b") empties the list and hides it.
            if (tagCollection.Count <= 0)
            {
                if (loading_obj != null)
                {
                    loading_obj.SetActive(false);

                    loading.StopLoading();
                    KartManager.Instance.SetNetworkProc(false);
                }
            }
        }
    }

    public static RushUIManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new RushUIManager();
                instance_.Init();
            }

            return instance_;
        }
    }
}
