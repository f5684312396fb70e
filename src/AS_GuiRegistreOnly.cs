using UnityEngine;

/// <summary>
/// Sends the registration form of RegisterEmails to the account server and reports the result
/// through AS_Login.
/// </summary>
public class AS_GuiRegistreOnly : MonoBehaviour {

	// Endereco do servidor de contas que recebe o formulario.
	[Group("Configuration"), SerializeField] private string urlRegister = string.Empty;

	[HideInInspector] public bool registrationActived;

	private WWW		w;
	private string	userName, userEmail;

	/// <summary>
	/// Posts the six values as a web form; beta and feed are "1" or "0", device describes the
	/// device.
	/// </summary>
	public void SetRegistrationForm(string name, string password, string email, string beta, string feed, string device) {

		registrationActived = true;

		userName	= name;
		userEmail	= email;

		WWWForm _form	= new WWWForm();

		_form.AddField("name",		name);
		_form.AddField("password",	password);
		_form.AddField("email",		email);
		_form.AddField("beta",		beta);
		_form.AddField("feed",		feed);
		_form.AddField("device",	device);

		AS_Login.SendErro = "Enviando cadastro...";

		w = new WWW(urlRegister, _form);
	}

	/// <summary>
	/// Watches the post; the result is reported once.
	/// </summary>
	private void Update() {

		if (w == null || !w.isDone) return;

		if (w.error == null) {

			PlayerPrefs.SetInt("register", 1);
			PlayerPrefs.SetString("userName", userName);
			PlayerPrefs.SetString("userEmail", userEmail);

			AS_Login.SendErro			= w.text;
			AS_Login.RegisterComplete	= true;
		} else {

			AS_Login.SendErro	= "Erro no envio: " + w.error;
			AS_Login.Reset		= true;
		}

		w = null;
	}
}
