/*
 * Dialog that creates, replaces or deletes a shortcut file among the siblings of Node, saving into
 * the folder of Node's parent. Load fills the replace list from the siblings, proposes names
 * numbered one past the highest numeric prefix found, and shows Path. OK or Delete copy the fields
 * into ReplaceNode, NewFname and Path, set OnlyDelete, and run Exec at once only when AutoExec is
 * set; otherwise the results stay in those public fields. Exec writes a .lnk or .url shortcut and
 * removes the replaced one.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace BELLERO
{
	public class FormBookmark : Form
	{
		private System.ComponentModel.IContainer components;
		private Label label1;
		private ComboBox comboBoxReplace;
		private Label label2;
		private ComboBox comboBoxName;
		private Button buttonOk;
		private Button buttonCancel;
		private Label label3;
		private TextBox textBoxLinkTarget;
		private Button buttonDelete;
		private Button buttonCutFname;
		private Label label4;
		public TreeNode<ShellItem> Node;
		public string Path;
		public string Title;
		public bool AutoExec;
		public bool DisableEdit;
		public bool OnlyDelete;
		public string NewFname;
		public TreeNode<ShellItem> ReplaceNode;
		/// <summary>お気に入り名の数値上限</summary>
		protected int nameMax;

		/// <summary>リソースをすべて解放します。</summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBookmark));
			label1 = new System.Windows.Forms.Label();
			comboBoxReplace = new System.Windows.Forms.ComboBox();
			label2 = new System.Windows.Forms.Label();
			comboBoxName = new System.Windows.Forms.ComboBox();
			buttonOk = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			label3 = new System.Windows.Forms.Label();
			textBoxLinkTarget = new System.Windows.Forms.TextBox();
			buttonDelete = new System.Windows.Forms.Button();
			buttonCutFname = new System.Windows.Forms.Button();
			label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// comboBoxReplace
			// 
			comboBoxReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBoxReplace.FormattingEnabled = true;
			resources.ApplyResources(comboBoxReplace, "comboBoxReplace");
			comboBoxReplace.Name = "comboBoxReplace";
			comboBoxReplace.SelectedIndexChanged += new System.EventHandler(comboBoxReplace_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// comboBoxName
			// 
			comboBoxName.FormattingEnabled = true;
			resources.ApplyResources(comboBoxName, "comboBoxName");
			comboBoxName.Name = "comboBoxName";
			// 
			// buttonOk
			// 
			resources.ApplyResources(buttonOk, "buttonOk");
			buttonOk.Name = "buttonOk";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += new System.EventHandler(buttonOk_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// textBoxLinkTarget
			// 
			resources.ApplyResources(textBoxLinkTarget, "textBoxLinkTarget");
			textBoxLinkTarget.Name = "textBoxLinkTarget";
			// 
			// buttonDelete
			// 
			resources.ApplyResources(buttonDelete, "buttonDelete");
			buttonDelete.Name = "buttonDelete";
			buttonDelete.UseVisualStyleBackColor = true;
			buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
			// 
			// buttonCutFname
			// 
			resources.ApplyResources(buttonCutFname, "buttonCutFname");
			buttonCutFname.Name = "buttonCutFname";
			buttonCutFname.UseVisualStyleBackColor = true;
			buttonCutFname.Click += new System.EventHandler(buttonCutFname_Click);
			// 
			// label4
			// 
			label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// FormBookmark
			// 
			this.AcceptButton = buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = buttonCancel;
			this.Controls.Add(label4);
			this.Controls.Add(buttonCutFname);
			this.Controls.Add(buttonDelete);
			this.Controls.Add(textBoxLinkTarget);
			this.Controls.Add(label3);
			this.Controls.Add(buttonCancel);
			this.Controls.Add(buttonOk);
			this.Controls.Add(comboBoxName);
			this.Controls.Add(label2);
			this.Controls.Add(comboBoxReplace);
			this.Controls.Add(label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBookmark";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormBookmark_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public FormBookmark() {
			InitializeComponent();
			WinUtil.SetNoWordWrap(textBoxLinkTarget.Handle);
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
		}
#pragma warning disable 108
		public DialogResult ShowDialog() {
#pragma warning restore 108
			// The using block holds a ReferenceCounter on ModalCounter.Get for exactly the span of
			// the modal loop and disposes it even if ShowDialog throws.
			using (new ReferenceCounter(ModalCounter.Get)){
				return base.ShowDialog();
			}
		}
#pragma warning disable 108
		public DialogResult ShowDialog(IWin32Window owner) {
#pragma warning restore 108
			using (new ReferenceCounter(ModalCounter.Get)){
				return base.ShowDialog(owner);
			}
		}

		public void Exec() {
			try {
				ExecImpl();
			} catch (Exception e) {
				// Any failure in ExecImpl is shown in an error dialog instead of being thrown to
				// the caller.
				new FormError().ShowDialog(this, "", e);
			}
		}

		protected void InitReplace() {
			var combo = this.comboBoxReplace;
			combo.Items.Add(Properties.Resources.StringNewBookmark);
			// Sibling names follow the fixed new-bookmark item, so index 0 never refers to a node;
			// siblings with no value or flagged FILESYSANCESTOR are skipped here, in
			// SelectedReplace and in CalcNameMax alike.
			if(Node.Parent!=null && Node.Parent.Children!=null){
				foreach(var child in Node.Parent.Children){
					if(child.Value==null || child.Value.IsFlag(SFGAO.FILESYSANCESTOR)){
						continue;
					}
					combo.Items.Add(child.Text);
				}
			}
			// If Node's text is not in the list, the new-bookmark item is chosen.
			int index = this.FindReplace(Node);
			if(index<0){
				combo.SelectedIndex = 0;
			}else{
				combo.SelectedIndex = index;
			}
			{ // サブ関数
				int curSel = this.comboBoxReplace.SelectedIndex;
				this.buttonDelete.Enabled = !this.DisableEdit && curSel>0;
			}
		}

		protected int FindReplace(TreeNode<ShellItem> node) {
			var combo = this.comboBoxReplace;
			for(int i=0; i<combo.Items.Count; ++i){
				if((string)combo.Items[i]==node.Text){
					return i;
				}
			}
			return -1;
		}

		protected TreeNode<ShellItem> SelectedReplace() {
			var combo = this.comboBoxReplace;
			int index = combo.SelectedIndex;
			// Index 0 (new bookmark) and -1 (nothing selected) both mean that no node is replaced.
			if(index<=0){
				return null;
			}
			string name = (string)combo.SelectedItem;
			if(Node.Parent!=null && Node.Parent.Children!=null){
				// The node is found again by its text, so if two siblings share a text the first
				// one wins.
				foreach(var child in Node.Parent.Children){
					if(child.Value==null || child.Value.IsFlag(SFGAO.FILESYSANCESTOR)){
						continue;
					}
					if(child.Text==name){
						return child;
					}
				}
			}
			return null;
		}

		protected void UpdateName() {
			var combo = this.comboBoxName;
			combo.Items.Clear();
			Filename fname = null;
			string folder = null;
			string fnameStr = null;
			var traits = PathUtil.TraitsFromPath(this.Path);
			// フォルダパス
			folder = traits.FolderPath(this.Path, out fname);
			// ファイル名
			fnameStr = traits.Filename(folder);
			// コロンが含まれていると名前が作れない
			// コロンを類似文字の全角に置き換える
			fnameStr = fnameStr.Replace(':', '：');
			// Replace を参照する場合は更新しない
			int curSel = this.comboBoxReplace.SelectedIndex;
			// When replacing, for example the selected item 5 Foo, the candidates are 5 plus the
			// file name, 5 plus fname.Name, then 5 Foo itself; an item without a numeric prefix
			// gives the same three without numbers.
			if(curSel>0){
				string selItem = (string)this.comboBoxReplace.SelectedItem;
				// 正の数値接頭
				int no = PrefixPositiveNo(selItem);
				string sno = no.ToString();
				// 同じと判定するレベルのファイル名を選んだと仮定して優先度を決定
				if(no>=0){
					combo.Items.Add(sno + " " + fnameStr);
					combo.Items.Add(sno + " " + fname.Name);
					combo.Items.Add(selItem);
				}else{
					combo.Items.Add(fnameStr);
					combo.Items.Add(fname.Name);
					combo.Items.Add(selItem);
				}
			}else{
				// タイトル
				if(!string.IsNullOrEmpty(this.Title)){
					combo.Items.Add(this.Title);
				}
				// 新規登録名
				string sNo = (this.nameMax+1).ToString();
				if(!string.IsNullOrEmpty(fnameStr)){
					combo.Items.Add(sNo + " " + fnameStr);
				}
				// fnameStr がなければ fname.Name はフルパスになる
				if(!string.IsNullOrEmpty(fname.Name)){
					combo.Items.Add(sNo + " " + fname.Name);
				}
			}
			// The first candidate added becomes the default, so a non-empty Title is preferred
			// over the numbered names.
			combo.SelectedIndex = 0;
		}

		/// <summary>
		/// お気に入り名の数値上限を計算して返す
		/// </summary>
		protected int CalcNameMax() {
			int max = 0;
			if(Node.Parent!=null && Node.Parent.Children!=null){
				foreach(var child in Node.Parent.Children){
					if(child.Value==null || child.Value.IsFlag(SFGAO.FILESYSANCESTOR)){
						continue;
					}
					int no = PrefixPositiveNo(child.Text);
					if(no>max){
						max = no;
					}
				}
			}
			return max;
		}

		protected int PrefixPositiveNo(string text) {
			// A prefix counts only when leading digits are followed by a space: 12 Docs gives 12,
			// while 12Docs and Docs give -1.
			Regex regex = new Regex("(^[0-9]+) ");
			var m = regex.Match(text);
			if(!m.Success){
				return -1;
			}
			return int.Parse(m.Groups[1].Value);
		}
		#region -Event handler

		/// <summary>
		/// Returns false after showing the error, so the button handlers leave the dialog open; a
		/// ControlException also moves focus to the control it names.
		/// </summary>
		private bool UpdateData() {
			try {
				UpdateDataImpl();
				return true;
			} catch (ControlException e) {
				new FormError().ShowDialog(this, "", e);
				e.Control.Focus();
			} catch (Exception e) {
				new FormError().ShowDialog(this, "", e);
			}
			return false;
		}

		private void UpdateDataImpl() {
			// combo
			ReplaceNode = SelectedReplace();
			// name
			var name = this.comboBoxName;
			if(string.IsNullOrEmpty(name.Text)){
				throw new ControlException(name, Properties.Resources.StringErrEmptyName);
			}
			NewFname = name.Text;
			// path
			var path = this.textBoxLinkTarget;
			if(string.IsNullOrEmpty(path.Text)){
				throw new ControlException(path, Properties.Resources.StringErrPathEmpty);
			}
			this.Path = path.Text;
		}

		private void ExecImpl() {
			// アドレスか
			// A rooted path is a file's, also where '/' separates its folders (Mono on Linux).
			bool urlLike = this.Path.IndexOf('/')>=0 && !System.IO.Path.IsPathRooted(this.Path);
			// 拡張子
			string tag = urlLike ? ".url" : ".lnk";
			// 保存先
			string saveFolder = this.Node.Parent.Value.Path;
			string savePath;
			var strBuilder = new StringBuilder();
			strBuilder.Append(saveFolder);
			PathUtil.Append(strBuilder, this.NewFname);
			// The extension is added only when NewFname lacks it, ignoring case: Foo becomes
			// Foo.lnk, while Foo.LNK stays as it is.
			if(!StrUtil.EndsWithNoCase(this.NewFname, tag)){
				strBuilder.Append(tag);
			}
			savePath = strBuilder.ToString();
			// samePath means the replaced shortcut is rewritten in place: it skips the overwrite
			// prompt and skips the deletion after writing, which would otherwise remove the new
			// file.
			bool samePath = this.ReplaceNode!=null && string.Equals(this.ReplaceNode.Value.Path, savePath, StringComparison.OrdinalIgnoreCase);
			// Delete mode removes the replaced file and returns before any folder is created or
			// shortcut written; with no ReplaceNode it does nothing.
			if(OnlyDelete){
				if(this.ReplaceNode!=null){
					File.Delete(this.ReplaceNode.Value.Path);
				}
				return;
			}
			// 保存先を確認
			Directory.CreateDirectory(saveFolder);
			if(!samePath && File.Exists(savePath)){
				var r = FormQuery.QueryYesNoS(this, Properties.Resources.StringQueryYesNoOverwrite);
				if(r!=DialogResult.Yes){
					return;
				}
			}
			// The new shortcut is written before the old one is deleted, so if writing throws, the
			// replaced file remains.
			ShortcutUtil.CreateShortcutFileEx(savePath, this.Path, this.SpecialFnameFirst);
			// 成功したら Replace アイテムは削除しなければならない
			if(this.ReplaceNode!=null && !samePath){
				File.Delete(this.ReplaceNode.Value.Path);
			}
		}

		private void FormBookmark_Load(object sender, EventArgs e) {
			if(AppInfo.FormIcon!=null){
				Icon = AppInfo.FormIcon;
			}
			comboBoxReplace.Enabled = !DisableEdit;
			comboBoxName.Enabled = !DisableEdit;
			textBoxLinkTarget.Enabled = !DisableEdit;
			buttonOk.Enabled = !DisableEdit;
			buttonDelete.Enabled = !DisableEdit;
			// nameMax must be set before UpdateName reads it, and InitReplace must run first
			// because UpdateName depends on the replace selection.
			nameMax = CalcNameMax();
			InitReplace();
			UpdateName();
			textBoxLinkTarget.Text = Path;
		}

		private void comboBoxReplace_SelectedIndexChanged(object sender, EventArgs e) {
			// コンボボックスの値が変化したので以降を更新
			UpdateName();
			// 削除ボタン
			int curSel = this.comboBoxReplace.SelectedIndex;
			// Delete applies only to an existing sibling, so it is enabled only for items past
			// index 0.
			buttonDelete.Enabled = !DisableEdit && curSel>0;
		}

		public string SpecialFnameFirst = "^";
		private void buttonCutFname_Click(object sender, EventArgs e) {
			string path = this.textBoxLinkTarget.Text;
			// Empty paths and paths already ending in a slash are left as they are; otherwise the
			// text becomes its folder part with a trailing slash added.
			if(string.IsNullOrEmpty(path) || PathUtil.IsLastSlash(path)){
				return;
			}
			path = PathUtil.FolderPath(path);
			PathUtil.AddLastSlash(ref path);
			this.textBoxLinkTarget.Text = path;
		}
		#region -Button handler

		private void buttonOk_Click(object sender, EventArgs e) {
			if(!UpdateData()){
				return;
			}
			// ExecImpl reads OnlyDelete to choose between writing a shortcut and only deleting the
			// replaced one.
			this.OnlyDelete = false;
			this.DialogResult = DialogResult.OK;
			if(AutoExec){
				Exec();
			}
			Close();
		}

		private void buttonDelete_Click(object sender, EventArgs e) {
			if(!UpdateData()){
				return;
			}
			this.OnlyDelete = true;
			this.DialogResult = DialogResult.OK;
			if(AutoExec){
				Exec();
			}
			Close();
		}
		#endregion
		#endregion
	}
}
