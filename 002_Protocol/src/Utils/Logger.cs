/*
 * Static logger that queues entries instead of writing them. Each level method builds a
 * LoggerEventArgs with a level tag on the template, the arguments, the thread name and the stack
 * trace, then puts it into a 1024-slot CircularQueue under a spin lock. Print takes one entry at a
 * time and formats it only then. When the queue is full the put returns false and the entry is not
 * stored.
 */
using System;
using Threading = System.Threading;
using Environment = System.Environment;

namespace Utils
{
	/// <summary>
	/// Logger.
	/// </summary>
	public class Logger
	{
		private const uint BUFFER_SIZE = 1024;

		private CircularQueue<LoggerEventArgs> _queue;


		private Logger(uint bufferSize)
		{
			_queue = new CircularQueue<LoggerEventArgs>(bufferSize);
		}

		private static readonly Logger instance = new Logger(BUFFER_SIZE);

		private static Logger Instance
		{
			get { return instance; }
		}

		public static void Debug(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Debug, template, args);
		}

		public static void Error(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Error, template, args);
		}

		public static void Fatal(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Fatal, template, args);
		}

		public static void Info(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Info, template, args);
		}

		public static void Print(out LoggerLevel level, out string text)
		{
			Instance.Read(out level, out text);
		}

		private void Read(out LoggerLevel level, out string text)
		{
			// An empty queue yields level OFF and null text, which callers can use to stop
			// draining.
			if (_queue.IsEmpty())
			{
				text = null;
				level = LoggerLevel.OFF;
				return;
			}
			else
			{
				var item = _queue.InterLockGet ();
				level = item.level;
				// Without arguments the template is used as it is, so Info("a {0}") prints "<Info>
				// a {0}".
				if (item.args.Length <= 0)
				{
					text = item.template;
				}
				else
				{
					try
					{
						text = String.Format(item.template, item.args);
					}
					catch (FormatException ex)
					{
						// On a bad format string the raw template is kept, and an Error entry
						// about it is queued for a later Print.
						text = item.template;
						Logger.Error("String.Format(" + item.template + ") " + ex.Message);
					}
				}
				text = text + item.StackTrace;
			}
		}

		public static void Trace(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Trace, template, args);
		}

		public static void Warn(string template, params object[] args)
		{
			Instance.Write(LoggerLevel.Warn, template, args);
		}

		private void Write(LoggerLevel level, string template, params object[] args)
		{
			// The stack trace is captured here, at the logging call, because formatting happens
			// only when Print runs.
			var item = new LoggerEventArgs{ level = level, args = args, stack_trace = "\nthread-" + Threading.Thread.CurrentThread.Name };
			item.stack_trace = item.stack_trace + "\n" + Environment.StackTrace;

			switch (level)
			{
				case LoggerLevel.Trace:
					item.template = "<Trace> " + template;
				break;

				case LoggerLevel.Debug:
					item.template = "<Debug> " + template;
				break;

				case LoggerLevel.Info:
					item.template = "<Info> " + template;
				break;

				case LoggerLevel.Warn:
					item.template = "<Warn> " + template;
				break;

				case LoggerLevel.Error:
					item.template = "<Error> " + template;
				break;

				case LoggerLevel.Fatal:
					item.template = "<Fatal> " + template;
				break;

				// Levels outside the six handled, such as OFF, get the "<????>" tag.
				default:
					item.template = "<????> " + template;
				break;
			}
			_queue.InterLockPut (item);
		}
	}

	public sealed class LoggerEventArgs : EventArgs
	{
		internal string stack_trace;
		internal LoggerLevel level;
		internal string template;
		internal object[] args;

		public object[] Args
		{
			get { return args; }
		}

		public LoggerLevel Level
		{
			get { return level; }
		}

		internal string StackTrace
		{
			get { return stack_trace; }
		}

		public string Template
		{
			get { return template; }
		}
	}

}
