/*
 * Sets a label's text once at startup from the device's system language and the message slot
 * chosen in the inspector. Start turns any TextMesh grey and maps the system language name to one
 * flag per supported language. It then calls initLang, which picks the string for that slot in
 * that language. Text slots write straight into the TextMesh, while the rating slot hands its
 * string to a RatingApp component on the same object. Only Start calls initLang, so a language
 * change while running is not picked up.
 */
using UnityEngine;

public class InitLanguage : MonoBehaviour {

	/// <summary>
	/// Selects which message initLang writes; set per object in the inspector. The none value
	/// matches no branch, so the label keeps its authored text.
	/// </summary>
	public enum TypeText
	{
		tutoRotX,
		tutoRotY,
		tutoRotXY,
		tutoShield,
		tutoSlower,
		tutoDestroyer,
		tutoSelectMusic,
		continueInVersionPro,
		RatingApp,
		none
	}

	/// <summary>
	/// Read only inside initLang, which only Start calls, so changing it after startup has no
	/// effect.
	/// </summary>
	public TypeText typeText;

	/// <summary>
	/// At most one of these flags ends up true, because every check compares against the same
	/// single system language value. English devices reach the same else branches as unlisted
	/// languages.
	/// </summary>
	private bool arab;
	private bool russian;
	private bool japan;
	private bool spain;
	private bool portugues;
	private bool english;
	private bool french;

	// Use this for initialization
	void Start () 
	{
		// The flags are cleared first so the checks below start from a known state. Each flag is
		// then set only on an exact name match.
		arab = false;
		russian = false;
		japan = false;
		spain = false;
		portugues = false;
		english = false ;
		french = false;

		// Grey is applied before any text is set, so the label shows grey whatever slot is chosen,
		// including none.
		if (this.GetComponent<TextMesh>() != null)
			GetComponent<TextMesh>().color = Color.grey;

		// Compares the enum's name as a string: SystemLanguage.Japanese becomes "Japanese" and
		// sets japan. A language not listed here, such as German, leaves every flag false.
		if (Application.systemLanguage.ToString() == "Arabic") arab = true;
		if (Application.systemLanguage.ToString() == "Japanese") japan = true;
		if (Application.systemLanguage.ToString() == "Russian") russian = true;
		if (Application.systemLanguage.ToString() == "Spanish") spain = true;
		if (Application.systemLanguage.ToString() == "Portuguese") portugues = true;
		if (Application.systemLanguage.ToString () == "English") english = true;
		if (Application.systemLanguage.ToString () == "French") french = true;

		// Must run after the flags are set, because every branch in initLang reads them.
		initLang ();
	}

	/// <summary>
	/// Each block is gated on typeText, so at most one runs. Inside it, the first true flag picks
	/// the string, and the else branch covers English and every unlisted language. For the TextMesh
	/// slots that default is an empty string, which clears whatever text the label had.
	/// </summary>
	void initLang()
	{
		if (typeText == TypeText.tutoRotX) 
		{ 
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "الانتقال إلى اليسار أو اليمين"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "Двигаться влево или вправо";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "左右に移動する";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "Mover a la izquierda o derecha";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "Mover para a esquerda ou direita";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "Déplacez vous vers la gauche ou la droite";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		// Same pattern as the block above: language flag chain with an empty-string default.
		if (typeText == TypeText.tutoRotY) {
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "تتحرك صعودا وهبوطا"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "двигаться вверх и вниз";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "上下に移動します";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "Subir y bajar";	
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "Mover para cima e para baixo";	
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "Déplacez vous vers le haut ou le bas";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		// Combined movement hint, written to the same TextMesh by the same flag chain.
		if (typeText == TypeText.tutoRotXY) {
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "تتحرك صعودا وهبوطا، اليسار واليمين"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "двигаться влево и вправо, вверх и вниз";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "上下動、左右";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "Desplazarse hacia arriba y abajo, izquierda y derecha";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "Mover para cima e para baixo, esquerda e direita";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "Déplacez-vous de haut en bas, de gauche à droite";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		// Shield hint; the else branch clears the text for English and unlisted languages.
		if (typeText == TypeText.tutoShield) { 
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "هذا الكائن يوفر الحماية من العقبات أمامك"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "этот объект предлагает защиту от препятствий перед вами";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "このオブジェクトは、目の前の障害物からの保護を提供します";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "este objeto ofrece protección contra obstáculos frente a ti";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "este objeto oferece proteção contra obstáculos à sua frente";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "cet objet offre une protection contre les obstacles devant vous";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		if (typeText == TypeText.tutoSlower) {
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "هذا الكائن يبطئ الوقت"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "этот объект замедляет время";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "このオブジェクトは時間を遅くします";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "este objeto ralentiza el tiempo";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "esse objeto diminui o tempo";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "cet objet ralentit le temps";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		if (typeText == TypeText.tutoDestroyer) { 
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "هذا الكائن يدمر العناق أمامك"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "этот объект уничтожает все перед вами";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "このオブジェクトは、目の前のオブスタブルを破壊します";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "este objeto destruye los obstáculos frente a ti";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "esse objeto destrói os obstáculos à sua frente";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "cet objet détruit les obstacles devant vous";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		if (typeText == TypeText.tutoSelectMusic) {
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = "اختيار الموسيقى الخاصة بك"; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "Выберите свою собственную музыку";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "独自の音楽を選択します";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "Seleccionar su propia música";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "Escolha a sua própria música";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "Choisissez votre propre musique";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		// For Arabic this slot also gets an empty string, the same result as the default branch.
		if (typeText == TypeText.continueInVersionPro) {
			if (arab) {
				(this.GetComponent<TextMesh> ()).text = string.Empty; 
			} else if (russian) {
				(this.GetComponent<TextMesh> ()).text = "Используйте про версию для продолжения 12 раза.";
			} else if (japan) {
				(this.GetComponent<TextMesh> ()).text = "Proバージョンを使用して12回続けてください";
			} else if (spain) {
				(this.GetComponent<TextMesh> ()).text = "Utilice la versión Pro para continuar 12 veces";
			} else if (portugues) {
				(this.GetComponent<TextMesh> ()).text = "Use a versão Pro para continuar 12 vezes";
			} else if (french) {
				(this.GetComponent<TextMesh> ()).text = "Utilisez la version Pro pour continuer 12 fois";
			} else 
			{ (this.GetComponent<TextMesh> ()).text = string.Empty; } 
		}

		// Instead of a TextMesh, this slot passes its string to RatingApp.SetRateText. Unlike the
		// other slots, its default branch supplies English text rather than clearing it.
		if (typeText == TypeText.RatingApp) {
			if (arab) {
				this.GetComponent<RatingApp> ().SetRateText (string.Empty);
			} else if (russian) {
				this.GetComponent<RatingApp> ().SetRateText ("Пожалуйста, помогите нам, отметив эту игру");
			} else if (japan) {
				this.GetComponent<RatingApp> ().SetRateText ("このゲームに注意してください");
			} else if (spain) {
				this.GetComponent<RatingApp> ().SetRateText ("Por favor, ayúdanos observando este juego");
			} else if (portugues) {
				this.GetComponent<RatingApp> ().SetRateText ("Por favor, ajude-nos observando este jogo");
			} else if (french) {
				this.GetComponent<RatingApp> ().SetRateText ("S'il vous plaît aidez-nous en notant ce jeu");
			} else 
			{ this.GetComponent<RatingApp> ().SetRateText ("Please help us by noting this game"); } 
		}

	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
