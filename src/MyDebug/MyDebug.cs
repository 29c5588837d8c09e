/*---------------------------------------------*/
//  オブジェクトクラス
/*---------------------------------------------*/
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Diagnostics;



/*---------------------------------------------*/
// リソース管理
/*---------------------------------------------*/
//環境変数エディタ： 
//ReleaseBuild用：iphoneの設定： アプリで設定(スクリプトの定義)
//Releaseにチェックを入れる
//定義：					Release		(アプリ内でフラグ管理に移行)
//定義：					iOS本番		(アプリ内で、フラグ管理に移行)

//1つでも　ReleaseにチェックやdefineReleaseがある場合は、ログ出力を無くす
//ぜんぶ開発の設定になっていないと、defineの状況より、優先度が高い
	public class MyLibDebug : MonoBehaviour{
		/// <summary>
		/// While false, the next write truncates the log file; DataExport_Text then sets it, so
		/// later writes append.
		/// </summary>
		public static bool FileOverride = false;				//初回だけファイルを上書きする
		/// <summary>
		/// When false, both file output and colored console output return immediately.
		/// </summary>
		public static bool ViewLogFlg = true;					//Logを出力検討中なので処理を置いておく

		/// <summary>
		/// Buffer that AddLogData fills and the clear methods empty.
		/// </summary>
		public static List<string> ListData = new List<string>();

		//プログラム開始タイム(利用の仕方： MyDebug.DebugExamine.Start();
		public static System.DateTime D_time;					
	}
	
//指定フォルダのファイルに書き込みたいならU3Dファイルパスを使用
namespace MyDebug {
	/// <summary>
	/// 最初のログファイルはここに記載すること　　　利用シーンは最初に呼ぶこと
	/// </summary>
	public static class DebugExamine {
		//プログラム実行ログ測定
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void Start(string mLogText = "Debug"){
			// Records the start time that End measures against; a later Start overwrites it.
			MyLibDebug.D_time = System.DateTime.Now;
		}

		//プログラム終了及び利用時間
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void End(string mLogText = "Debug"){
			// Prints the milliseconds elapsed since the last Start.
			UnityEngine.Debug.Log(mLogText + " : " + (System.DateTime.Now - MyLibDebug.D_time).TotalMilliseconds + "ms");
		}
	}

	public static class DebugLog {
		//色指定する場合は使ってください ////APP_DebugLog.text
		//プログラムの通ったところに通過タグを入れると分かりやすいです
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void AddLogData(string mSt) {
			// Recreates the buffer if it was set to null elsewhere.
			if(null == MyLibDebug.ListData){ MyLibDebug.ListData = new List<string> ();}
			MyLibDebug.ListData.Add (mSt);
		}

		/// <summary>
		/// ログデータをクリアする
		/// </summary>
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void ClearLogData() {
			if(null !=  MyLibDebug.ListData){ MyLibDebug.ListData.Clear(); }
		}

		/// <summary>
		///	ログをクリアする
		/// </summary>
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void Push_OutputLogData() {
			MyLibDebug.ListData.Clear();
		}

		/// <summary>
		/// Builds a dated block framed by separator lines and two trailing blank lines, and writes it
		/// to the log file.
		/// </summary>
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		//プログラムが動いたらここにみんな入ってくる(テキスト保存用の処理かログを統合する) //アプリ処理専用
		private static void SetText_DebugLog(string[] TextData) {
			// Each call appends one block to DebugLog.text under persistentDataPath, apart from
			// the first write, which replaces the file.
			if (!MyLibDebug.ViewLogFlg) return;
			string path;
			string filename = "DebugLog.text";
			List<string> dataList = new List<string>();
			path = Application.persistentDataPath + "/" + filename;

			dataList.Add("====== DebugLog Day&Time[ " + System.DateTime.Now.ToString() + " ] ======");
			foreach (string st in TextData) {
				dataList.Add (st);
			}
			// The closing separator is as long as the header line.
			dataList.Add (new string ('=', dataList [0].Length));
			dataList.Add (string.Empty);
			// The two empty strings become blank lines between blocks.
			dataList.Add (string.Empty);//２行あけないと、Logもズレる必要がある
			DataExport_Text(path, dataList.ToArray());
		}

		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		private static void DataExport_Text(string mpath,string[] Data){
			// The second argument is append mode, so false on the first call starts the file
			// fresh.
			StreamWriter sw =new System.IO.StreamWriter(mpath,MyLibDebug.FileOverride,System.Text.Encoding.GetEncoding("UTF-8"));
			// Later writes from this run append.
			if(!MyLibDebug.FileOverride){ MyLibDebug.FileOverride = true;}
			foreach ( string st in Data ){
				sw.WriteLine( st );
			}
			sw.Close();
		}
		/// <summary>
		/// 指定色でログを表示を行う
		/// </summary>
		/// <param name="mColor">指定色</param>
		/// <param name="mObj">ログに記録する文字列</param>
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		private static void OutputDebagLog(string mColor,object mObj){
			if (!MyLibDebug.ViewLogFlg) return;
			StringBuilder sb = new StringBuilder();
			// Unity's console renders this color tag as rich text.
			sb.Append("<color=");
			sb.Append(mColor);
			sb.Append(">");
			sb.Append(mObj.ToString());
			sb.Append("</color>");
			UnityEngine.Debug.Log(sb.ToString());
		}

		//指定場所に1行ずつ文字列データを書き込む
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void OutputLogFile(string[] st){
			// Each string is written as its own line inside one dated block.
			SetText_DebugLog(st);
		}
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void OutputLogFile(string st){
			SetText_DebugLog(new string[]{ st });
		}

		//1つのクラス、複数のクラス単位のログの出力管理
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void White(this object t){	//(対応する場合は文字列対応だけ)Action
			OutputDebagLog("white", t);
		}
		[Conditional("DEVELOPMENT_BUILD"),Conditional("UNITY_EDITOR")]
		public static void Red(this object t){
			OutputDebagLog("red", t);
		}
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void Green(this object t){
			OutputDebagLog("green", t);
		}
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void Yellow(this object t){
			OutputDebagLog("yellow", t);
		}
		[Conditional("UNITY_EDITOR"),Conditional("DEVELOPMENT_BUILD")]
		public static void Blue(this object t){
			OutputDebagLog("blue", t);
		}
	}
}
