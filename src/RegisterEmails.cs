/*
 * Drives an immediate-mode registration screen. Name, password and e-mail are kept in Str slots 0,
 * 1 and 2, drawn over invisible buttons, checked by ValidateForm and then passed to
 * Gro.SetRegistrationForm together with a device description. The static AS_Login state supplies
 * the status text, and when it reports a reset or a completed registration, a 10 second countdown
 * leads to the main screen. A stored PlayerPrefs flag skips the screen altogether unless
 * forceRegister is set. While either this object or Gro has registration active, only the status
 * label and the busy overlay objects are shown.
 */
using System;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;


using System.Text;

public class RegisterEmails : MonoBehaviour {

	[Group("Configuration"), SerializeField] private AS_GuiRegistreOnly	Gro;
	[Group("Configuration"), SerializeField] private ScaleScreen		ssc;
	[Group("Configuration"), SerializeField] private GUISkin[]			skin;
	[Group("Configuration"), SerializeField] private Material[]			mat;
	[Group("Configuration"), SerializeField] private Renderer			ren;
	[Group("Configuration"), SerializeField] private GameObject			obj_Gear;
	[Group("Configuration"), SerializeField] private GameObject			obj_BlackScreen;
	/// <summary>
	/// Holds the edited text. OnGUI copies slots 0, 1 and 2 into userName, userPass and userEmail
	/// on every pass, so those fields always mirror Str.
	/// </summary>
	[Group("Configuration"), SerializeField] private StringEditingList	Str;
	
	[Group("User Info"), SerializeField] private string userName 	= string.Empty;
	[Group("User Info"), SerializeField] private string userEmail	= string.Empty;
	[Group("User Info"), SerializeField] private string userPass	= string.Empty;

	[Group("User Info"),     SerializeField] private bool betaCheck 	= true;
	[Group("User Info"),     SerializeField] private bool feedCheck	= true;

	[Group("Configuration"), SerializeField] private string urlPost	= string.Empty;

	private bool	showTermes;

	private string[]	atCharacter;
	private string[]	dotCharacter;

	private bool		validData;

	public	bool erroOnMail;
	public	bool erroOnName;
	public	bool erroOnPass;

	private bool registrationActived;

	[SerializeField] private bool forceRegister;

	/// <summary>
	/// Builds up only while AS_Login.Reset or AS_Login.RegisterComplete is set. It drives both the
	/// scene change and the countdown shown to the user.
	/// </summary>
	private float	timer;

	private Color	GUIColor;
	public	Color myColor;

	/// <summary>
	/// Blocks repeated presses of the continue button until Unlock runs one second later.
	/// </summary>
	private bool	lockClick;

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
		private Rect userNameRect	= new Rect(120.0f, 360.0f, 280.0f, 30.0f)
		,			 userPassRect	= new Rect(120.0f, 415.0f, 280.0f, 30.0f)
		,			 userEmailRect	= new Rect(120.0f, 470.0f, 280.0f, 30.0f)
		,			 userBetaRect	= new Rect( 86.0f, 520.0f, 32.0f, 32.0f)
		,			 userFeedRect	= new Rect( 86.0f, 552.0f, 32.0f, 32.0f)
		,			 butRegisRect	= new Rect( 70.0f, 660.0f, 338.0f, 36.0f)
		,			 butGameRect	= new Rect(345.0f, 742.0f, 130.0f, 30.0f)
		,			 butTermRec		= new Rect(132.0f, 612.0f, 216.0f, 26.0f)
		,			 textTermRec	= new Rect(  0.0f,   0.0f, 420.0f, 2325.0f)
		,			 displayMenRect	= new Rect( 20.0f, 550.0f, 440.0f, 60.0f);

		private string 	displayMensage = "Aguardando Informaçoes.";


		private Vector2 scrollPosition	= Vector2.zero;
	#endregion

	private void Start() {

		#region Check Player Prefs
			// Skips the screen when an earlier run stored register = 1, unless forceRegister is
			// set in the Inspector.
			if (!forceRegister) {

				if (PlayerPrefs.GetInt("register", 0) == 1) Application.LoadLevel("3.Main_screen");
			}
		#endregion
	}

	private void Update () {

		// Reset is checked first, so if both flags are set, only that branch runs. Either way the
		// scene loads once timer passes 10 seconds.
		if (AS_Login.Reset) {

			timer += Time.deltaTime;

			if (timer > 10f) {
				
				AS_Login.RestartErrorSetings();
				Application.LoadLevel("3.Main_screen");
			}
		} else if (AS_Login.RegisterComplete) {

			timer += Time.deltaTime;
			if (timer > 10f) {

				AS_Login.RestartErrorSetings();
				Application.LoadLevel("3.Main_screen");
			}
		}
	}

	private void OnGUI() {

		// The matrix is set before any drawing, so every Rect below is in design coordinates that
		// ssc scales to the screen.
		GUI.matrix = ssc.guiScale;
		
		userName	= Str.GetString(0);
		userPass	= Str.GetString(1);
		userEmail	= Str.GetString(2);
		displayMensage = AS_Login.SendErro;
		// The countdown shows 10 minus the whole seconds elapsed. For example, timer 3.7 gives
		// (int)3, so the label reads 7.
		displayMensage = "Sistema : " + displayMensage + (AS_Login.Reset? "\nInicio sem cadastro em [" + (10 - (int)timer) + "]" : string.Empty);

		// While busy, the form and the terms are not drawn, so no input is taken. Only the status
		// message stays visible over the active overlay objects.
		if (registrationActived || Gro.registrationActived) {

			if (skin[1] != null) GUI.skin = skin[1];

			GUI.Label(displayMenRect, displayMensage);

			obj_Gear.SetActive(true);
			obj_BlackScreen.SetActive(true);
		
			return;
		}

		if (skin[0] != null) GUI.skin = skin[0];

		obj_Gear.SetActive(false);
		obj_BlackScreen.SetActive(false);

		GUI.depth = 1;

		// The view is 700 high over content 2325 high, so the vertical scrollbar reaches the whole
		// text.
		if (showTermes) {
			
			// The scroll content is as high as the label rect, so all the text can be scrolled into view.
			scrollPosition = GUI.BeginScrollView(new Rect(30.0f, 30.0f, 440.0f, 700.0f), scrollPosition, new Rect(0.0f, 0.0f, 420.0f, textTermRec.height), false, true);
			GUI.Label(textTermRec, termesOfAlphaAndBeta);
			GUI.EndScrollView();

			// butGameRect serves as the back button here, and as the continue button in the form
			// view. mat[0] and mat[1] switch the background to match the view.
			if (GUI.Button(butGameRect, string.Empty)) {

				showTermes 			= false;
				ren.material 		= mat[0];
			}
		} else {

			// A field flagged by ValidateForm is drawn in myColor until the user taps it.
			GUI.color = erroOnName ? myColor : Color.white;
			GUI.Label(userNameRect, userName);
			// Taps count only while the virtual keyboard is hidden, so one field cannot be opened
			// while another is being edited.
			if (GUI.Button(userNameRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {

				if (erroOnName) {

					Str.ForceSetString(0);
					erroOnName  = false;
				}

				// The edit position is placed below the field, at y + 1.4 * height. For the name
				// field that is 360 + 42 = 402.
				Str.SetEditString(0, userNameRect.y + (userNameRect.height * 1.4f), 0);
			}

			GUI.color = erroOnPass ? myColor : Color.white;
			GUI.Label(userPassRect, userPass);
			if (GUI.Button(userPassRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {

				if (erroOnPass) {

					Str.ForceSetString(1);
					erroOnPass  = false;
				}

				Str.SetEditString(1, userPassRect.y + (userEmailRect.height * 1.4f), 0);
			}

			GUI.color = erroOnMail ? myColor : Color.white;
			GUI.Label(userEmailRect, userEmail);
			if (GUI.Button(userEmailRect, string.Empty) && Str.GetVirtualKeyboardHidden()) {

				if (erroOnMail) {

					Str.ForceSetString(2);
					erroOnMail  = false;
				}

				Str.SetEditString(2, userEmailRect.y + (userEmailRect.height * 1.4f), 1);
			}

			GUI.color = Color.white;

			if (Str.GetVirtualKeyboardHidden()) {
				
				betaCheck 	= GUI.Toggle(userBetaRect, 	betaCheck, 	string.Empty);
				feedCheck 	= GUI.Toggle(userFeedRect, 	feedCheck, 	string.Empty);
			} else {

				// While the keyboard is shown, the toggles are still drawn, but their results are
				// discarded, so the choices cannot change.
				GUI.Toggle(userBetaRect, 	betaCheck, 	string.Empty);
				GUI.Toggle(userFeedRect, 	feedCheck, 	string.Empty);
			}

			// Because && short-circuits, ValidateForm, with its flag and overlay side effects,
			// runs only on a click made while the keyboard is hidden. The two checkboxes are sent
			// as the strings "1" and "0".
			if (GUI.Button(butRegisRect, string.Empty) && Str.GetVirtualKeyboardHidden() && ValidateForm()) {

				Gro.SetRegistrationForm(Str.GetString(0), Str.GetString(1), Str.GetString(2), betaCheck ? "1" : "0", feedCheck ? "1" : "0",

					"Device Name: "  + SystemInfo.deviceName +
					" -- OS: "       + SystemInfo.operatingSystem +
					" -- Device Model: "  + SystemInfo.deviceModel +
					" -- Resolution: "    + Screen.width +
					" x "              + Screen.height
				);
			}

			if (GUI.Button(butGameRect, string.Empty) && Str.GetVirtualKeyboardHidden() && !lockClick) {

				// Sends FadeIn to the components on this GameObject. DontRequireReceiver avoids an
				// error when none of them handles it.
				transform.SendMessage("FadeIn", SendMessageOptions.DontRequireReceiver);
				Invoke("Unlock", 1);
				lockClick = true;
			}

			if (GUI.Button(butTermRec, string.Empty) && Str.GetVirtualKeyboardHidden()) {
				showTermes 			= true;
				ren.material 		= mat[1];
			}
		}
	}

	private void Unlock() {

		Debug.LogError("Erro RE-00: Unlock acionado");
		lockClick = false;
	}

	private bool ValidateForm() {
		
		atCharacter = userEmail.Split("@"[0]);

		if (atCharacter.Length == 2) {

			dotCharacter = atCharacter[1].Split(".".ToCharArray()[0]);

			if (dotCharacter.Length < 2) erroOnMail = true;
			else erroOnMail = dotCharacter[dotCharacter.Length - 1].Length == 0;
		} else erroOnMail = true;

		// The name needs at least 4 characters and the password at least 6. The hint texts written
		// back below are matched exactly, so a hint left in a field never passes.
		erroOnName	= userName.Length <= 3 || userName == "Nome muito curto!";
		erroOnPass	= userPass.Length < 6 || userPass == "Password muito curto!";

		validData = (!erroOnMail && !erroOnName && !erroOnPass);
		
		// Hints are written only into empty name or password slots, but the e-mail hint replaces
		// any invalid address. The address no longer holds an '@', so it keeps failing until it is
		// retyped.
		if (Str.GetString(0) == string.Empty) Str.SetString(0, "Nome muito curto!");
		if (Str.GetString(1) == string.Empty) Str.SetString(1, "Password muito curto!");
		if (erroOnMail) Str.SetString(2, "E-mail inválido");

		// The overlay is shown at once, before OnGUI passes the data to Gro, so the form is hidden
		// from the same frame.
		if (validData) {
			
			registrationActived = true;

			obj_Gear.SetActive(true);
			obj_BlackScreen.SetActive(true);
		}

		return validData;
	}

	private void SendErro(string str) {
		
		// OnGUI overwrites displayMensage from AS_Login.SendErro on every pass, so this text lasts
		// until the next one.
		displayMensage = str;
	}

	private void LoadMain() {
		
		Application.LoadLevel("main");
	}
}
