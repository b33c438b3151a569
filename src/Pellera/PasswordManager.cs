/*
 * Process-wide singleton that passes password prompts from worker threads to a window and hands
 * the answers back. A worker calls Request, which records the path and posts WM_APP + 1 to the
 * registered window, and then polls GetPassword. The UI answers through SetPassword or one of the
 * cancel or skip methods, each of which clears the request flag. All state is guarded by one lock.
 */
using System.Threading;
using System;
using System.Collections.Generic;

namespace Pellera
{
	class PasswordManager
	{
		private static PasswordManager singleton = new PasswordManager();
		protected object thisLock = new object();
		protected bool request = false;
		protected string path = "";
		protected bool canceledAll = false;
		protected bool skipAll = false;
		protected IntPtr hwnd = System.IntPtr.Zero;
		protected Dictionary<string, string> map = new Dictionary<string, string>();

		public static PasswordManager Get{
			get { return singleton; }
		}

		public bool IsRequest{
			get { return request; }
		}

		public void SetHwnd(IntPtr hwnd)
		{
			lock (thisLock) {
				this.hwnd = hwnd;
			}
		}

		public void SetPassword(string password)
		{
			lock (thisLock) {
				map[path] = password;
				request = false;
			}
		}

		public void SetSkipAll(){
			lock (thisLock) {
				skipAll = true;
			}
		}
		public void SetCanceledAll(){
			lock (thisLock) {
				map[path] = null;
				canceledAll = true;
				request = false;
			}
		}
		public void SetCanceled(){
			lock (thisLock) {
				map[path] = null;
				request = false;
			}
		}
		public void ClearCanceled(){
			lock (thisLock) {
				canceledAll = false;
				var t = new List<string>();
				foreach(var i in map){
					if(i.Value == null){
						t.Add(i.Key);
					}
				}
				foreach(var i in t){
					map.Remove(i);
				}
			}
		}
		
		public string Path{
			get{
				lock (thisLock) {
					return path;
				}
			}
		}
		
		public string GetPassword(string path)
		{
			while (true) {
				lock (thisLock) {
					if (skipAll) {
						return null;
					}
					// While a request is pending, the caller releases the lock and sleeps 500 ms
					// before checking again. A stored null means canceled, and an unknown path
					// yields an empty string unless all were canceled.
					if (!request) {
						string t;
						if (map.TryGetValue(path, out t)) {
							return t;
						} else {
							return canceledAll ? null : "";
						}
					}
				}
				Thread.Sleep(500);
			}
		}

		public void Request(string path)
		{
			lock (thisLock) {
				// Only one request is open at a time; calls made while one is pending are ignored.
				if (!request) {
					this.path = path;
					request = true;
					BELLERO.WinApi.PostMessage(hwnd, BELLERO.WinApi.WM_APP + 1, System.IntPtr.Zero, System.IntPtr.Zero);
				}
			}
		}
	}
}
