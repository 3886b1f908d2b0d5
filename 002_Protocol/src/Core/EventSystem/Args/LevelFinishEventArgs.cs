/*
 * Serializable trace event carrying a finished level's rank, result and time.
 */
using System;

namespace Core
{
    [Serializable]
    internal sealed class LevelFinishEventArgs : LevelTraceEventArgs
    {
        public LevelFinishEventArgs()
        {
            // Tags each new instance as a finish-level trace.
            Type = LevelTraceType.FinishLevel;
        }

        public int              Rank      { get; set; }
        public EventSystem.Result Result    { get; set; }
        public float            Time      { get; set; }
    }
}
