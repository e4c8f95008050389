// Stand-in for the Game Framework and Unity Game Framework libraries (GameFramework,
// GameFramework.GameFrameworkLog, UnityGameFramework.Runtime). It is not the real library: only the data
// row base, the text segment, the log level and helper interface and the warning log this project calls.
using System.IO;
using GameFramework;

namespace GameFramework
{
    /// <summary>The part of Source that starts at Offset and runs Length characters.</summary>
    public struct GameFrameworkSegment<T> where T : class
    {
        public GameFrameworkSegment(T source, int offset, int length)
        {
            Source = source;
            Offset = offset;
            Length = length;
        }

        public T Source { get; }

        public int Offset { get; }

        public int Length { get; }
    }

    public enum GameFrameworkLogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Fatal,
    }
}

namespace GameFramework.GameFrameworkLog
{
    public interface ILogHelper
    {
        void Log(GameFrameworkLogLevel level, object message);
    }
}

namespace UnityGameFramework.Runtime
{
    /// <summary>One row of a data table, read from its text or its binary form.</summary>
    public abstract class DataRowBase
    {
        public abstract int Id { get; }

        public abstract bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment);

        public abstract bool ParseDataRow(GameFrameworkSegment<Stream> dataRowSegment);
    }

    public static class Log
    {
        public static void Warning(string message) => UnityEngine.Debug.LogWarning(message);
    }
}
