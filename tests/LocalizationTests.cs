/*
 * Checks the localization layer against fixed scenes: which language a first start picks and
 * saves, how Text labels fill from the CSV rows with that language's font and spacing, how the
 * language buttons save a choice and reload the home scene, and how the CSV parser splits quoted
 * fields. The tests share PlayerPrefs and scene state, so parallel test runs are turned off for
 * the assembly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocalizationTests {
	/// <summary>
	/// Finds the named object in the loaded scene and returns its Text component; a missing object
	/// makes GameObject.Find return null, and the call then throws.
	/// </summary>
	static Text Label(string name) { return GameObject.Find(name).GetComponent<Text>(); }

	[Fact]
	public void TextShowsItsRowInTheSavedLanguageOnceStartRan() {
		Scenes.Install(SystemLanguage.Japanese);
		PlayerPrefs.SetInt("SettingLanguage", (int)enumLanguage.English);
		Host.LoadScene("HomeScene");
		// Right after the load the label is still empty; it only fills once a frame has let its
		// Start run.
		Assert.Equal(string.Empty, Label("Home_Play").text);
		Host.Frame(0.1f);
		Assert.Equal("Play", Label("Home_Play").text);
		// The text comes from the saved English row, yet the font stays the one installed for the
		// Japanese system language.
		Assert.Same(Scenes.FontJp, Label("Home_Play").font);
	}

	[Fact]
	public void FirstStartTakesTheSystemLanguageAndOthersGetEnglish() {
		Scenes.Boot(SystemLanguage.ChineseTraditional);
		Assert.Equal(enumLanguage.ChineseTraditional, LocalizationSetting.Instance.SelectLanguage);
		Assert.Equal((int)enumLanguage.ChineseTraditional, PlayerPrefs.GetInt("SettingLanguage"));
		Scenes.Boot(SystemLanguage.French);
		// French is not one of the supported languages here, so the saved setting falls back to
		// English.
		Assert.Equal((int)enumLanguage.English, PlayerPrefs.GetInt("SettingLanguage"));
	}

	[Fact]
	public void LanguageButtonsShowTheActiveOneSaveTheChoiceAndReloadHome() {
		Scenes.Boot(SystemLanguage.English);
		SwitchLocalization_Setting buttons = Play.One<SwitchLocalization_Setting>();
		Assert.Same(Scenes.ButtonOn, GameObject.Find("Button_En").GetComponent<Image>().sprite);
		Assert.Same(Scenes.ButtonOff, GameObject.Find("Button_JP").GetComponent<Image>().sprite);
		buttons.languageChange_Jp();
		Assert.Equal((int)enumLanguage.Japanese, PlayerPrefs.GetInt("SettingLanguage"));
		// After 0.4 s the button object still exists, and by 0.6 s the reloaded home scene has
		// replaced it, so the reload happens between those two times.
		Host.Run(0.4f);
		Assert.True(buttons);
		Host.Run(0.2f);
		Assert.False(buttons);
		Assert.Same(Scenes.ButtonOn, GameObject.Find("Button_JP").GetComponent<Image>().sprite);
		Assert.Equal("あそぶ", Label("Home_Play").text);
	}

	[Fact]
	public void CsvTextsUseTheLanguageFontLineBreaksAndNoDataForUnknownTags() {
		Scenes.Boot(SystemLanguage.ChineseTraditional);
		Host.Frame(0.1f);
		Text help = Label("Home_Help");
		Assert.Equal("玩法\n幫助", help.text);
		Assert.Same(Scenes.FontChT, help.font);
		// The Traditional Chinese row carries a line break, and the label takes that language's
		// font and a line spacing of 0.8.
		Assert.Equal(0.8f, help.lineSpacing);
		LocalizationSetting.Instance.SetLocalizeText(ref help, "Home_Missing");
		Assert.Equal("no data", help.text);
		Assert.Equal("no data", LocalizationSetting.Instance.LoadText("Home_Missing"));
		// Setting SelectLanguage directly changes which language LoadText reads from, with no
		// scene reload.
		LocalizationSetting.Instance.SelectLanguage = enumLanguage.English;
		Assert.Equal("Shop, bombs", LocalizationSetting.Instance.LoadText("Home_Shop"));
		Assert.Equal("How to play\nHelp", LocalizationSetting.Instance.LoadText("Home_Help"));
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "おしらせ", "Logo_jp")]
	[InlineData(SystemLanguage.English, "News", "Logo_en")]
	[InlineData(SystemLanguage.ChineseTraditional, "News", "Logo_en")]
	public void ShortTextsAndTexturesFallBack(SystemLanguage language, string news, string logo) {
		Scenes.Boot(language);
		Host.Frame(0.1f);
		Assert.Equal(news, Label("Home_News").text);
		Assert.Equal(logo, GameObject.Find("Logo").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void CsvKeepsQuotedCommasAndDoubledQuotesAndEmptyFields() {
		// Two CRLF-ended rows give a 2 by 3 grid: quotes around a field keep its comma, a doubled
		// quote inside becomes one quote, and adjacent commas yield empty strings.
		string[,] grid = LibCsvParser.CSVLoad("a,\"b,c\",\"say \"\"hi\"\"\"\r\n,,x\r\n");
		Assert.Equal(new[] { 2, 3 }, new[] { grid.GetLength(0), grid.GetLength(1) });
		Assert.Equal(new[] { "a", "b,c", "say \"hi\"" }, new[] { grid[0, 0], grid[0, 1], grid[0, 2] });
		Assert.Equal(new[] { "", "", "x" }, new[] { grid[1, 0], grid[1, 1], grid[1, 2] });
	}
}
