/*
 * Caches the result of a one-time load: Load runs the delegate only until a value or an error has
 * been recorded, and afterwards returns the cached value.
 */
namespace BELLERO {
using System;

public class DelayLoad<T> {
	public delegate T LoadValue();

	protected T value;
	protected Exception err;

	public bool IsDone { get { return done; } }

	public T Value {
		get { return this.value; }
		set { done = true; this.value = value; }
	}

	public Exception Err {
		get { return this.err; }
		set { done = true; this.err = value; }
	}

	public T Load(LoadValue loadValue) {
		if (!done) {
			try {
				Value = loadValue();
			} catch (Exception ex) {
				// Storing the exception also marks the load done, so it is not retried and Value
				// keeps what it held before.
				Err = ex;
			}
		}
		return Value;
	}

	protected bool done;
}
}
