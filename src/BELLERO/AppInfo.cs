/*
 * Holds process-wide static application settings: data folder, config file name, icons,
 * registration text, trial length, key and hash strings, and version-dialog texts. Each property
 * is a plain wrapper over a public field, so setting either one has the same effect. SetDefault
 * fills the unique text, form icon, data path, config name, display name and display version from
 * the entry assembly and Application. The images other than FormIcon, the key, hash, URLs and
 * expiry texts stay null until other code assigns them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BELLERO{
public static class AppInfo{
	// ---------------------------------------------------------------------

	//■パス
	public static string dataPath = null;
	public static string DataPath
		{get{return dataPath;} set{dataPath = value;}}

	public static string configName = null;
	public static string ConfigName
		{get{return configName;} set{configName = value;}}

	//■アイコン
	public static Icon FormIcon = null;
	public static Image Image32 = null;
	public static Image Image48 = null;

	//■登録
	public static Image registeredImage = null;
	/// <summary>
	/// Falls back to Image32 while no registered image has been assigned, so it is null only when
	/// both are unset.
	/// </summary>
	public static Image RegisteredImage
		{get{return registeredImage ?? Image32;}set{registeredImage = value;}}

	public static string uniqueText = null;
	public static string UniqueText
		{get{return uniqueText;} set{uniqueText = value;}}

	//■試用値
	public static int TestDays = 10;

	//■ハッシュ確認
	public static string publicKey = null;
	public static string PublicKey
		{get{return publicKey;} set{publicKey = value;}}

	public static string hash = null;
	public static string Hash
		{get{return hash;} set{hash = value;}}

	//■バージョンダイアログ
	public static string displayName = null;
	public static string DisplayName
		{get{return displayName;} set{displayName = value;}}

	public static string displayVersion = null;
	public static string DisplayVersion
		{get{return displayVersion;} set{displayVersion = value;}}

	public static string homepageUrl = null;
	public static string HomepageUrl
		{get{return homepageUrl;} set{homepageUrl = value;}}

	public static string registUrl = null;
	public static string RegistUrl
		{get{return registUrl;} set{registUrl = value;}}


	// ---------------------------------------------------------------------

	public static string ExpiredText = null;
	public static string RemainText = null;

	// ---------------------------------------------------------------------

	public static void SetFormIconFromAssemblyPath(){
		// The icon is taken from the file at the entry assembly's location, the program file
		// itself.
		string path = Assembly.GetEntryAssembly().Location;
		FormIcon = ShellApi.ExtractAssociatedIcon(path);
	}

	public static string ProgramPath{
		get{return Assembly.GetEntryAssembly().Location;}
	}
	public static string ProgramFolderPath{
		get{return PathUtil.FolderPath(Assembly.GetEntryAssembly().Location);}
	}

	/// <summary>
	/// The trailing separator is cut before FolderPath is applied, so the result is based on the
	/// full last folder name rather than an empty final segment.
	/// </summary>
	public static string UserAppDataPath(){
		string s = Application.UserAppDataPath;
		PathUtil.CutLastSlash(ref s);
		return PathUtil.FolderPath(s);
	}

	public static void DataPathFromUserAppDataPath(){
		dataPath = UserAppDataPath();
	}

	public static void ConfigNameFromProductName(){
	//Mono.使用出来ない
		configName = Application.ProductName + ".config";
	}

	public static void DisplayNameFromProductName(){
		displayName = Application.ProductName;
	}

	public static void DisplayVersionFromAssembly(){
		Version ver = ReflectionUtil.AssemblyVersion();
		displayVersion = String.Format("{0}. {1}. {2}. {3}",
			ver.Major, ver.Minor, ver.Build, ver.Revision);
	}

	/// <summary>
	/// Each step writes a different field and none reads another, so their order does not matter.
	/// Calling this again overwrites any values that were set earlier.
	/// </summary>
	public static void SetDefault(){
		uniqueText = ReflectionUtil.AssemblyGuid();
		SetFormIconFromAssemblyPath();
		DataPathFromUserAppDataPath();
		ConfigNameFromProductName();
		DisplayNameFromProductName();
		DisplayVersionFromAssembly();
	}
	// ---------------------------------------------------------------------
} // class

} // namespace
