/*
 * Serializable level trace event for using an item once; the constructor sets its trace type, and
 * Item holds the item used.
 */
using System;

[Serializable]
internal sealed class UseItemEventArgs : LevelTraceEventArgs {
    public UseItemEventArgs() {
        Type = LevelTraceType.UseItemOnce;
    }

    public GameItem Item { get; set; }
}
