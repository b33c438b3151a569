using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// CloseAll */** を実行するとき，ダイアログが全て閉じる前に，Pellera.MainForm が表示された状態になってしまう
	/// (Pellera.MainForm が突然前に出たり，突然フルスクリーンに戻ろうとしたりする)．
	/// それを防ぐために，Modeless ダイアログを動的に生成し，その個数を数えて，
	/// 0 になるまで ShowUp で前に出て来るのを抑制する．
	/// </summary>
	public class ModelessCounter : Counter
	{
		/// <summary>
		/// One shared counter; other modeless dialogs count against this same instance through Get.
		/// </summary>
		private static ModelessCounter singleton = new ModelessCounter();
		/// <summary>
		/// シングルトンインスタンスを返す．
		/// </summary>
		public static ModelessCounter Get { get { return singleton; } }
		/// <summary>
		/// インスタンスを生成する．
		/// </summary>
		public ModelessCounter() {}
	};
}
