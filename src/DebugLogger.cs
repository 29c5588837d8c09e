/*
 * Editor-only logging: without UNITY_EDITOR, calls and their argument evaluation are compiled out.
 */
using UnityEngine;
using System.Diagnostics;

public static class DebugLogger {
	[Conditional("UNITY_EDITOR")]
	public static void Log(object o){
		UnityEngine.Debug.Log(o);
	}
}
