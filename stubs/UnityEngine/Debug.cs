// Stand-in for the Unity engine: Debug (log lines go to the console, and to the callback the game
// registers with Application.RegisterLogCallback) and Time (advanced by the stand-in engine's frames).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }

		// As Unity's console does, the line shows the exception's type and message followed by its stack.
		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace, exception.StackTrace);
		}

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			string prefix = type == LogType.Log ? "" : "[" + type + "] ";
			if (type == LogType.Error || type == LogType.Exception) Console.Error.WriteLine(prefix + text);
			else Console.WriteLine(prefix + text);
			Application.LogCallback cb = Application.s_logCallback;
			if (cb != null)
			{
				try { cb(text, stackTrace ?? Environment.StackTrace, type); }
				catch (Exception e) { Console.Error.WriteLine("[Exception] log callback: " + e); }
			}
		}
	}

	public static class Time
	{
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		internal static float s_time;
		internal static float s_deltaTime;
		internal static int s_frameCount;

		public static float time { get { return s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
		public static float timeScale { get; set; } = 1f;
	}
}
