/// <summary>
/// Pairs an integer key with the MouseNotifier stored for it.
/// </summary>
public class MouseElem {
    public int key_;
    public MouseNotifier notifier_;

    public MouseElem(int key, MouseNotifier notifier) {
        key_ = key;
        notifier_ = notifier;
    }
}
