/*
 * Shows one of three rotating tips each time the object starts, in English on its own TextMesh and
 * translated on tipsOtherLang. The current index is read from PlayerPrefs under the key tips and
 * used for both texts. It is then advanced and saved, so the next start shows the following tip.
 * The index wraps from 2 back to 0, giving the cycle 0, 1, 2, 0.
 */
using UnityEngine;

public class InitTips : MonoBehaviour {

	/// <summary>
	/// Persisted tip index. It is public, but Start overwrites it from PlayerPrefs, which returns 0
	/// when the key has never been saved.
	/// </summary>
	public int tips;

	private bool arab;
	private bool russian;
	private bool japan;
	private bool spain;
	private bool portugues;

	/// <summary>
	/// Second label for the translated tip; it is left empty for English and unlisted languages.
	/// </summary>
	public TextMesh tipsOtherLang;
	private bool french;

	// Use this for initialization
	void Start () {
		arab = false;
		russian = false;
		japan = false;
		spain = false;
		portugues = false;
		french = false;
		
		if (Application.systemLanguage.ToString() == "Arabic") arab = true;
		if (Application.systemLanguage.ToString() == "Japanese") japan = true;
		if (Application.systemLanguage.ToString() == "Russian") russian = true;
		if (Application.systemLanguage.ToString() == "Spanish") spain = true;
		if (Application.systemLanguage.ToString() == "Portuguese") portugues = true;
		if (Application.systemLanguage.ToString() == "French") french = true;

		// Order matters: load, show both texts for the loaded index, then advance. With a saved 2,
		// tip 2 is shown and 0 is saved for the next start.
		LoadNumerTips ();
		ChooseTip ();
		ChooseTipsOtherLang ();
		tips++;
		if (tips == 3)
			tips = 0;
		SaveNumerTips ();
	}

	void SaveNumerTips()
	{
		PlayerPrefs.SetInt ("tips", tips);
	}

	void LoadNumerTips()
	{
		tips = PlayerPrefs.GetInt ("tips");
	}

	// Update is called once per frame
	void Update () {
		
	}

	void ChooseTip()
	{
		// Values outside 0 to 2 match no branch and leave the TextMesh text unchanged.
		if (tips == 0) 
			gameObject.GetComponent <TextMesh> ().text = "Use the Shield to easily get combos";
		if (tips == 1)  
			gameObject.GetComponent <TextMesh> ().text = "To get the best scores, make lot of combos";
		if (tips == 2) 
			gameObject.GetComponent <TextMesh> ().text = "Use a dynamic music to have fun";
		
	}

	/// <summary>
	/// Uses the same index as ChooseTip. Within each index the first true language flag wins, and
	/// the else branch clears the label.
	/// </summary>
	void ChooseTipsOtherLang()
	{
		if(tips == 0)
		{
			if (arab) {
				tipsOtherLang.text = " استخدام درع بسهولة الحصول على المجموعات"; 
			} else if (russian) {
				tipsOtherLang.text = "Используйте щит, чтобы легко получить комбо";
			} else if (japan) {
				tipsOtherLang.text = "簡単にコンボを取得するためにシールドを使用して、";
			} else if (spain) {
				tipsOtherLang.text = "El uso del Escudo para obtener fácilmente combos";
			} else if (portugues) {
				tipsOtherLang.text = "Utilize a Protecção de chegar facilmente combos";
			} else if (french) {
				tipsOtherLang.text = "Utilisez le bouclier pour obtenir facilement des combos";
			} else 
			{ tipsOtherLang.text = string.Empty; } 
		}
		if(tips == 1)
		{
			if (arab) {
				tipsOtherLang.text = " للحصول على أفضل الدرجات، وجعل الكثير من المجموعات"; 
			} else if (russian) {
				tipsOtherLang.text = "чтобы получить лучшие результаты, сделать много комбо";
			} else if (japan) {
				tipsOtherLang.text = "ベストスコアを取得するには、コンボの多くを作ります";
			} else if (spain) {
				tipsOtherLang.text = "para obtener los mejores resultados, hacer muchas combinaciones";
			} else if (portugues) {
				tipsOtherLang.text = "para obter as melhores pontuações, faça monte de combos";
			} else if (french) {
				tipsOtherLang.text = "Pour obtenir les meilleurs scores, faite beaucoup de combos";
			} else 
			{ tipsOtherLang.text = string.Empty; } 
		}
		if(tips == 2)
		{
			if (arab) {
				tipsOtherLang.text = " استخدام الموسيقى الحيوية للحصول على المتعة"; 
			} else if (russian) {
				tipsOtherLang.text = "использовать динамическую музыку, чтобы получать удовольствие";
			} else if (japan) {
				tipsOtherLang.text = "楽しみを持っているダイナミックな音楽を使用";
			} else if (spain) {
				tipsOtherLang.text = "utilizar una música dinámica para divertirse";
			} else if (portugues) {
				tipsOtherLang.text = "usar uma música dinâmica para se divertir";
			} else if (french) {
				tipsOtherLang.text = "Utilisez de la musique dynamique pour mieux ressentir la course";
			} else 
			{ tipsOtherLang.text = string.Empty; } 
		}
	}

}
