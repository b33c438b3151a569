/*
 * Keeps a list of bitmap records under a lock, each holding a bitmap and the call-stack text
 * captured when the record was built, and logs when a bitmap is removed. Remove matches records by
 * reference, not by value, and when no record or several records match it logs them instead of
 * removing anything. Get returns one shared instance created when the type loads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace BELLERO
{
	public class BitmapTracer
	{
		#region -Field

		private List<Info> infos = new List<Info>();
		#endregion

		#region -Property

		public static BitmapTracer Get {
			get {
				return singleton;
			}
		}

		#endregion

		public void Add(Bitmap bitmap) {
		}

		public void DisposeSet(ref Bitmap bitmap, Bitmap value) {
			Util.DisposeSet(ref bitmap, value);
		}

		protected void Remove(Info info) {
			if(info.Bitmap==null){
				return;
			}
			lock(infos){
				var indices = new List<int>();
				for(int i=0; i<infos.Count; ++i){
					if(object.ReferenceEquals(infos[i].Bitmap, info.Bitmap)){
						indices.Add(i);
					}
				}
				if(indices.Count==0){
					Log.Puts("削除対象のビットマップオブジェクトがありません");
					Log.Puts(info.ToString());
					return;
				}
				if(indices.Count>1){
					Log.Puts("削除対象のビットマップオブジェクトが複数あります");
					Log.Puts(info.ToString());
					foreach(int index in indices){
						Log.Puts(infos[index].ToString());
					}
					return;
				}
				// Only a single match is removed; every remaining record is then logged, which
				// lists what is still held.
				if(indices.Count==1){
					infos.RemoveAt(indices[0]);
					Log.Puts("正常に削除しました");
					for(int i=0; i<infos.Count; ++i){
						Log.Puts(infos[i].ToString());
					}
					return;
				}
			}
		}

		protected class Info
		{
			public Bitmap		Bitmap;
			public StringBuilder	CallStack;
			public Info(Bitmap bitmap) {
				Bitmap = bitmap;
				CallStack = new StringBuilder();
				DebugUtil.AppendCallStack(CallStack, 2, 8, ", ");
			}
			public override string ToString() {
				var builder = new StringBuilder();
				builder.Append(CallStack.ToString());
				return builder.ToString();
			}
		}
		#region -Singleton
		public BitmapTracer() {}
		protected static BitmapTracer singleton = new BitmapTracer();
		#endregion
	}
}
