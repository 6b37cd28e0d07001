// Written from its caller (ChartHolder): runs queued work on at most MaxNumberOfThreads background threads.
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Threading;
	public class ThreadManager {
		readonly object _lock = new object();
		readonly Queue<KeyValuePair<string, Action>> _queue = new Queue<KeyValuePair<string, Action>>();
		int _running;
		public ThreadManager() {
			this.MaxNumberOfThreads = 1;
		}
		/// <summary>
		/// Names the threads this manager starts.
		/// </summary>
		public string Name { get; set; }
		public int MaxNumberOfThreads { get; set; }
		/// <summary>
		/// Queues the action; tasks start in the order given, at most MaxNumberOfThreads at once.
		/// </summary>
		public void Start(Action action, string taskName = null) {
			lock (this._lock) {
				this._queue.Enqueue(new KeyValuePair<string, Action>(taskName, action));
				if (this._running >= Math.Max(1, this.MaxNumberOfThreads))
					return;
				this._running++;
			}
			var thread = new Thread(this.Work) {IsBackground = true, Name = this.Name};
			thread.Start();
		}
		void Work() {
			while (true) {
				KeyValuePair<string, Action> task;
				lock (this._lock) {
					if (this._queue.Count == 0) {
						this._running--;
						return;
					}
					task = this._queue.Dequeue();
				}
				try {
					task.Value();
				}
				catch (Exception e) {
					Trace.TraceError("{0} {1}: {2}", this.Name, task.Key, e);
				}
			}
		}
	}
}
