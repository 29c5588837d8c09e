/// <summary>
/// 対応言語: the value is the column of the language in the localization CSV (column 0 is the tag).
/// </summary>
public enum enumLanguage {
	Japanese = 1,
	English = 2,
	ChineseTraditional = 3,
}
