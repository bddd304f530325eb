/*
 * Lets async callers wait for a signal that releases at most one waiter per Set. WaitAsync either
 * consumes a stored signal or queues a TaskCompletionSource, and Set completes the oldest queued
 * waiter or, with none queued, stores the signal. All state is guarded by a lock on the queue.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GenericUtilsNet {
	public class AsyncAutoResetEvent {
		private readonly Queue< TaskCompletionSource< bool > > m_waits = new Queue< TaskCompletionSource< bool > >();

		/// <summary>
		/// True when a Set arrived with no waiter queued; repeated Sets collapse into one stored
		/// signal.
		/// </summary>
		private bool m_signaled;

		private static readonly Task s_completed = Task.FromResult( true );

		public AsyncAutoResetEvent( bool set = false ) {
			m_signaled = set;
		}

		public Task WaitAsync() {
			lock( m_waits ) {
				if( m_signaled ) {
					m_signaled = false;

					return s_completed;
				} else {
					var tcs = new TaskCompletionSource< bool >();
					m_waits.Enqueue( tcs );

					return tcs.Task;
				}
			}
		}

		public Task WaitAsync( CancellationToken token ) {
			lock( m_waits ) {
				if( m_signaled ) {
					m_signaled = false;

					return s_completed;
				} else {
					var tcs = new TaskCompletionSource< bool >();

					var registration = token.Register(
						() => {
							tcs.TrySetCanceled();
						}
					);
					// Disposes the registration once the task finishes by any path, so the token
					// stops referencing this waiter.
					tcs.Task.ContinueWith( _ => registration.Dispose(), TaskContinuationOptions.ExecuteSynchronously );

					m_waits.Enqueue( tcs );

					return tcs.Task;
				}
			}
		}

		public void Set() {
			TaskCompletionSource< bool > toRelease;

			// A waiter whose token was cancelled cannot take the signal, so it goes to the next one.
			do {
				toRelease = null;

				lock( m_waits ) {
					if( m_waits.Count > 0 ) {
						toRelease = m_waits.Dequeue();
					} else if( !m_signaled ) {
						m_signaled = true;
					}
				}
			} while( toRelease != null && !toRelease.TrySetResult( true ) );
		}
	}
}
