/*
 * Shows an older two-field registration screen with name and e-mail in Str slots 0 and 1, plus the
 * same terms view and beta and feed toggles. After local validation it posts the data itself with
 * WWW to urlPost and checks the result once, 15 seconds later. A failure brings the form back. A
 * success stores the user in PlayerPrefs and loads scene index 1. tempString reports each step at
 * the top of the screen.
 */
using System;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;

using System.Text;

public class RegisterEmailsOld : MonoBehaviour {

	[Group("Configuration"), SerializeField] private ScaleScreen		ssc;
	[Group("Configuration"), SerializeField] private GUISkin			skin;
	[Group("Configuration"), SerializeField] private Material[]			mat;
	[Group("Configuration"), SerializeField] private Renderer			ren;
	[Group("Configuration"), SerializeField] private GameObject			obj_Gear;
	[Group("Configuration"), SerializeField] private GameObject			obj_BlackScreen;
	[Group("Configuration"), SerializeField] private StringEditingList	Str;
	
	[Group("User Info"), SerializeField] private string userName 	= string.Empty;
	[Group("User Info"), SerializeField] private string userEmail	= string.Empty;

	[Group("User Info"), SerializeField] private bool betaCheck 	= true;
	[Group("User Info"), SerializeField] private bool feedCheck	= true;

	[Group("Configuration"), SerializeField] private string urlPost	= string.Empty;

	private bool	showTermes;

	private string[]	atCharacter;
	private string[]	dotCharacter;

	private bool		validData;

	public	bool erroOnMail;
	public	bool erroOnName;

	private bool registrationActived;

	[SerializeField] private bool forceRegister;

	private Color	GUIColor;
	public	Color myColor;

	/// <summary>
	/// The pending post. It is created in MensageSender and read in validarEnvio.
	/// </summary>
	private WWW w;

	#region conteudo novo
		private string 	termesOfAlphaAndBeta  = "Bem vindo ao Projeto Hack!\n\nAgradecemos por instalar o nosso jogo (sendo ele um protótipo da fase Alpha ou Beta) e por estar interessado em nosso projeto.\n\nAo utilizar o jogo você automaticamente concordara com os termos. Leia-os com atenção e caso discorde, encerre o aplicativo.\n\nUsuários da versão Beta e Alpha\n\n" +
												"Todos os jogadores das versões Alpha e Beta ao utilizaram o aplicativo declaram estar cientes com das seguintes informações:\n" +
												"Ser um Beta consiste em ser um usuário que dispõem de algumas informações a favor de melhorar e aprimorar o produto, assim ter um acesso antecipado do conteúdo disponível;\n" +
												"Um usuário Alpha ou Beta não é parte ou membro do grupo de desenvolvimento e também não cria qualquer vinculo com o grupo da empresa Lumivex ou com qualquer outro grupo ou empresa vinculado ao projeto;\n" +
												"Também deixamos avisados que o software pode conter inconsistências por estar em uma versão de teste. Portanto falhas como travamento, lentidão e bugs, podem ser encontradas durante seu uso, para auxiliar nossa equipe de desenvolvimento você poderá, como um usuário informar a equipe de desenvolvimento dados sobre problemas encontrados durante a execução do aplicativo através da ferramenta de relatório de erros.\n" +
												"As informações enviadas para depuração de erros são: \n\n" +
												"- Resolução de tela do dispositivo onde o projeto esta sendo executado.\n" +
												"- Versão e nome do sistema utilizado no dispositivo onde o projeto esta sendo executado.\n" +
												"- Um nick (que se não o mesmo de seu cadastro, será alterado para “anonimo”)\n" +
												"- Um e-mail de contato (que se não o mesmo de seu cadastro, será alterado para “não informado”)\n" +
												"- Descrição do erro.\n" +
												"- Print de tela (opcional)\n\n" +
												"Registro como jogador Beta\n\nAo tornar-se um jogador Beta ou vulgarmente chamado jogador de teste, faz com que você tenha acesso antecipado a conteúdos do projeto, ainda em faze de desenvolvimento e homologação.\n" +
												"Para se tornar um usuário Beta basta inscrever-se no formulário anterior, informando um nick (nome ou apelido), e-mail (sistema eletrônico de mensagem) e por fim marcar as opções interessantes a você.\n\n" +
												"Seu acesso e informações como Beta\n\n" +
												"Um usuário Beta recebera por e-mail links de acesso para as versões Betas do projeto.\n\n" +
												"As informações enviadas para depuração do jogo são: \n\n" +
												"- Resolução de tela do dispositivo onde o projeto esta sendo executado.\n" +
												"- Versão e nome do sistema utilizado no dispositivo onde o projeto esta sendo executado.\n" + 
												"Como beta você recebera convites para testar versões em desenvolvimento do Projeto Hack, porem as versões serão selecionadas pela equipe de desenvolvedores e podem não ser enviadas a todos os jogadores. " +
												"Portanto o grupo de desenvolvedores da Lumivex reserva o direito de decidir a quem enviar as informações e versões de teste.";


	// Botoes e Textos
		private Rect userNameRect	= new Rect(120.0f, 415.0f, 280.0f, 30.0f)
		,			 userEmailRect	= new Rect(120.0f, 470.0f, 280.0f, 30.0f)
		,			 userBetaRect	= new Rect( 86.0f, 520.0f, 32.0f, 32.0f)
		,			 userFeedRect	= new Rect( 86.0f, 552.0f, 32.0f, 32.0f)
		,			 butRegisRect	= new Rect( 70.0f, 660.0f, 338.0f, 36.0f)
		,			 butGameRect	= new Rect(345.0f, 742.0f, 130.0f, 30.0f)
		,			 butTermRec		= new Rect(132.0f, 612.0f, 216.0f, 26.0f)
		,			 textTermRec	= new Rect(  0.0f,   0.0f, 420.0f, 2325.0f);


		private Vector2 scrollPosition	= Vector2.zero;
	#endregion

	/// <summary>
	/// Progress text drawn on every pass, including while registration is active.
	/// </summary>
	string tempString = "Nada foi enviado.";

	void Start() {

		#region Check Player Prefs
			if (!forceRegister) {

				// Skips to the scene named main when register = 1 is stored, unless forceRegister
				// is set.
				if (PlayerPrefs.GetInt("register", 0) == 1) Application.LoadLevel("main");
			}
		#endregion
	}

	void OnGUI() {
		// Drawn before GUI.matrix is set, so this label uses raw screen pixels, unlike the scaled
		// form below.
		GUI.Label(new Rect(10f, 10f, Screen.width - 20, 40f), tempString);

		GUI.matrix = ssc.guiScale;
		
		userName	= Str.GetString(0);
		userEmail	= Str.GetString(1);

		// Once a valid form is submitted, only the progress label is drawn until validarEnvio
		// clears the flag.
		if (registrationActived) return;

		char key = Event.current.character;

		GUIColor= GUI.color;

		if (skin != null) GUI.skin = skin;

		GUI.depth = 1;
		if (showTermes) {
			
			// The scroll content matches the label's 2325 height, inside a 700 high view.
			scrollPosition = GUI.BeginScrollView(new Rect(30.0f, 30.0f, 440.0f, 700.0f), scrollPosition, new Rect(0.0f, 0.0f, 420.0f, textTermRec.height), false, true);
			GUI.Label(textTermRec, termesOfAlphaAndBeta);
			GUI.EndScrollView();

			// In the terms view, butGameRect acts as the back button. The material swap follows
			// the view.
			if (GUI.Button(butGameRect, string.Empty)) {

				showTermes 			= false;
				ren.material 		= mat[0];
			}
		} else {

			GUI.Label(userNameRect, userName);
			if (GUI.Button(userNameRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {

				// The edit position is y + 1.2 * height. For the name field that is 415 + 36 =
				// 451.
				Str.SetEditString(0, userNameRect.y + (userNameRect.height * 1.2f), 0);
			}

			GUI.Label(userEmailRect, userEmail);
			if (GUI.Button(userEmailRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {

				Str.SetEditString(1, userEmailRect.y + (userEmailRect.height * 1.2f), 1);
			}

			if (Str.GetVirtualKeyboardHidden()) {
				
				betaCheck 	= GUI.Toggle(userBetaRect, 	betaCheck, 	string.Empty);
				feedCheck 	= GUI.Toggle(userFeedRect, 	feedCheck, 	string.Empty);
			} else {

				// While the keyboard is shown, the toggles are drawn, but their results are
				// dropped.
				GUI.Toggle(userBetaRect, 	betaCheck, 	string.Empty);
				GUI.Toggle(userFeedRect, 	feedCheck, 	string.Empty);
			}

			// Because && short-circuits, ValidateForm and the post happen only on a click made
			// while the keyboard is hidden.
			if (GUI.Button(butRegisRect, string.Empty) && Str.GetVirtualKeyboardHidden() && ValidateForm()) {

				tempString = "Chamando emisor";

				MensageSender();
			}

			// The continue button loads main directly, with no fade and no lock against repeats.
			if (GUI.Button(butGameRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {
				
				Application.LoadLevel("main");
			}

			if (GUI.Button(butTermRec, string.Empty) && Str.GetVirtualKeyboardHidden()) {
				showTermes 			= true;
				ren.material 		= mat[1];
			}
		}
	}

	private bool ValidateForm() {
		
		// Uses the same e-mail rule as the newer screen: one '@', a dotted domain and a non-empty
		// last part. The only name rule here is a length of more than 3 characters.
		atCharacter = userEmail.Split("@"[0]);

		if (atCharacter.Length == 2) {

			dotCharacter = atCharacter[1].Split(".".ToCharArray()[0]);

			if (dotCharacter.Length < 2) erroOnMail = true;
			else erroOnMail = dotCharacter[dotCharacter.Length - 1].Length == 0;
		} else erroOnMail = true;

		erroOnName	= userName.Length <= 3;
		validData = (!erroOnMail && !erroOnName);
		
		// Hides the form and shows the overlay before the post starts, so the user cannot submit
		// twice.
		if (validData) {
			
			registrationActived = true;

			obj_Gear.SetActive(true);
			obj_BlackScreen.SetActive(true);
		}

		return validData;
	}

	private void MensageSender() {

		tempString = "Montando mensgem";

		// Joins name, e-mail, both choices as SIM or NAO, and the device model and OS into one
		// text.
		string	_txt	= userName + "\n" + userEmail + "\n\n Beta User: [" + ((betaCheck) ? "SIM" : "NAO" ) + "] FEEDs: [" + ((feedCheck) ? "SIM" : "NAO" ) + "] Device: " + SystemInfo.deviceModel + " System: " + SystemInfo.operatingSystem;

		tempString = "Mensagem montada";
		
		byte[]	_bytes	= Encoding.UTF8.GetBytes(_txt);

		tempString = "Criano formulario";

		WWWForm _form	= new WWWForm();

		// The text is sent as UTF-8 bytes in the field sendEmail with MIME type text/plain.
		_form.AddBinaryData("sendEmail", _bytes, _txt, "text/plain");

		tempString = "postando formulario";
		// WWW starts the request without waiting, so MensageSender returns at once and the outcome
		// is checked later.
		w = new WWW(urlPost, _form);

		tempString = "Enviando...";

		// The result is checked only once. A post still running after 15 seconds is handled as a
		// failure.
		Invoke("validarEnvio", 15f);
	}

	private void validarEnvio() {
		
		// A post not yet done has no error either, so it counts as a failure.
		if (!w.isDone || w.error != null) {

			tempString = "Error! -- " + w.error;

			// The form shows again, so the user can send once more.
			registrationActived = false;
			obj_Gear.SetActive(false);
			obj_BlackScreen.SetActive(false);
		} else {

			tempString = "OK Mensagem enviada";

			// The registered flag is saved only once the post went through, so Start skips this
			// screen on the next run.
			PlayerPrefs.SetInt("register", 1);
			PlayerPrefs.SetString("userName", userName);
			PlayerPrefs.SetString("userEmail", userEmail);

			// Success moves on by build index 1, while the skip paths load the scene named main.
			Application.LoadLevel(1);
		}
	}

	private void LoadMain() {
		
		Application.LoadLevel("main");
	}
}
