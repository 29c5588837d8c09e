using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocalizationTests {
	static Text Label(string name) { return GameObject.Find(name).GetComponent<Text>(); }

	[Fact]
	public void TextShowsItsRowInTheSavedLanguageOnceStartRan() {
		Scenes.Install(SystemLanguage.Japanese);
		PlayerPrefs.SetInt("SettingLanguage", (int)enumLanguage.English);
		Host.LoadScene("HomeScene");
		Assert.Equal(string.Empty, Label("Home_Play").text);
		Host.Frame(0.1f);
		Assert.Equal("Play", Label("Home_Play").text);
		Assert.Same(Scenes.FontJp, Label("Home_Play").font);
	}
}
