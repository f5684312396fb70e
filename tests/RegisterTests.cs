using System.IO;
using Xunit;

/// <summary>
/// The registration screens and the on-screen keyboard. The form's unlabelled buttons are, in
/// order: the fields, register, skip, terms.
/// </summary>
public class RegisterTests : SceneTest
{
	StringEditingList Str { get { return Get<StringEditingList>("Teclado"); } }

	/// <summary>
	/// Opens the field's keyboard by its index, presses one key per character, then closes the
	/// keyboard with "Fechar".
	/// </summary>
	void Type(int field, string text)
	{
		Press("Button", string.Empty, field);
		foreach (char c in text) Press("Button", c.ToString());
		Press("Button", "Fechar");
	}

	[Fact]
	public void RegistrationSendsTheFormShowsTheAnswerAndLoadsTheMainScreen()
	{
		StringWriter received = new StringWriter();
		using (Server(received)) {
			Start("register");
			Type(0, "JOAO");
			Type(1, "123456");
			Type(2, "a@b.co");
			// Index 3 is the register button; 0 to 2 are the fields.
			Press("Button", string.Empty, 3);
			// Gives the post time to reach the server before the received text is checked.
			player.Wait(0.1f);
			Assert.Contains("name = JOAO", received.ToString());
			Assert.Contains("password = 123456", received.ToString());
			Assert.Contains("email = a@b.co", received.ToString());
			Assert.True(Shows("Sistema : Cadastro recebido."));
			Assert.Equal("1", Pref("register"));
			Assert.Equal("a@b.co", Pref("userEmail"));
			// The answer stays on screen for about ten seconds before the main screen loads.
			player.Wait(9.5f);
			Assert.True(Shows("Cadastro recebido."));
			player.Wait(0.5f);
			Assert.Equal("3.Main_screen", player.scene);
			// With "register" stored as "1", the registration scene passes straight on to the main
			// screen.
			Start("register");
			Assert.Equal("3.Main_screen", player.scene);
		}
	}

	[Fact]
	public void TermsButtonShowsTheTermsAndSkipFadesToTheIntro()
	{
		Start("register");
		// Index 5 is the terms button.
		Press("Button", string.Empty, 5);
		Assert.Single(Drawn("ScrollView"));
		Assert.True(Shows("Agradecemos por instalar o nosso jogo"));
		Assert.Equal("termos", Get<UnityEngine.Renderer>("Fundo").sharedMaterial.name);
		Press("Button", string.Empty);
		// Index 4 is skip, which fades for about two seconds before loading the intro.
		Press("Button", string.Empty, 4);
		player.Wait(2.1f);
		Assert.Equal("1.Intro_midnight", player.scene);
	}

	[Fact]
	public void ValidationRefusesBadFieldsAndPutsPlaceholders()
	{
		Start("register");
		RegisterEmails form = Get<RegisterEmails>("Cadastro");
		System.Action<string, string, string> send = (name, pass, mail) => {
			// Fields are force-cleared first because SetString with empty text keeps the old
			// value.
			for (int i = 0; i < 3; i++) Str.ForceSetString(i);
			Str.SetString(0, name);
			Str.SetString(1, pass);
			Str.SetString(2, mail);
			// Waits one frame so the set strings take effect before the form is sent.
			player.Wait(0.02f);
			Press("Button", string.Empty, 3);
		};
		// Empty fields fail all three checks, and each field's text is replaced by its error
		// placeholder.
		send(string.Empty, string.Empty, string.Empty);
		Assert.True(form.erroOnName && form.erroOnPass && form.erroOnMail);
		Assert.Equal(new[] { "Nome muito curto!", "Password muito curto!", "E-mail inválido" }, new[] { Str.GetString(0), Str.GetString(1), Str.GetString(2) });
		// A three-letter name and a five-digit password are refused but left as typed; only the
		// e-mail gets a placeholder.
		send("JOA", "12345", "a@b@c.co");
		Assert.True(form.erroOnName && form.erroOnPass && form.erroOnMail);
		Assert.Equal(new[] { "JOA", "12345", "E-mail inválido" }, new[] { Str.GetString(0), Str.GetString(1), Str.GetString(2) });
		// A mail with no "@", or nothing after the dot, fails on its own.
		foreach (string mail in new[] { "ab.co", "a@b." }) {
			send("JOAO", "123456", mail);
			Assert.False(form.erroOnName || form.erroOnPass);
			Assert.True(form.erroOnMail);
		}
		Assert.Null(Pref("register"));
	}

	[Fact]
	public void WithNoServerTheErrorAndCountdownShowThenTheMainScreenLoads()
	{
		NoServer();
		Start("register");
		Get<AS_GuiRegistreOnly>("Conta").SetRegistrationForm("JOAO", "123456", "a@b.co", "1", "0", "pc");
		player.Wait(3.1f);
		// Reset is set while the countdown runs and cleared once the main screen loads.
		Assert.True(AS_Login.Reset);
		Assert.True(Shows("Sistema : Erro no envio: "));
		// The countdown starts at 7, so the main screen loads about seven seconds later.
		Assert.True(Shows("Inicio sem cadastro em [7]"));
		Assert.Null(Pref("register"));
		player.Wait(7f);
		Assert.Equal("3.Main_screen", player.scene);
		Assert.False(AS_Login.Reset);
	}

	[Fact]
	public void OldFormPostsNameAndEmailThenShowsTheResultAndLoadsSceneOne()
	{
		System.Action send = () => {
			Start("register-old");
			Str.SetString(0, "JOAO");
			Str.SetString(1, "a@b.co");
			player.Wait(0.02f);
			Press("Button", string.Empty, 2);
		};
		StringWriter received = new StringWriter();
		using (Server(received)) {
			send();
			player.Wait(0.1f);
			// Carriage returns are stripped so the check holds with either line ending.
			Assert.Contains("sendEmail (file) = JOAO\na@b.co", received.ToString().Replace("\r", ""));
			Assert.True(Shows("Enviando..."));
			// The result stays up for about fifteen seconds before scene one loads.
			player.Wait(14.5f);
			Assert.Equal("register-old", player.scene);
			player.Wait(0.5f);
			Assert.Equal("1.Intro_midnight", player.scene);
			Assert.Equal("JOAO", Pref("userName"));
		}

		// A failed post stores nothing and shows the form again.
		NoServer();
		// Clears the preferences stored by the first, successful run.
		File.Delete("PlayerPrefs.json");
		send();
		player.Wait(15f);
		Assert.True(Shows("Error! -- "));
		Assert.True(Shows("JOAO"));
		Assert.Null(Pref("register"));
		Assert.Equal("register-old", player.scene);
	}

	[Fact]
	public void KeyboardTypesDeletesSwitchesCaseAddsLinesAndCloses()
	{
		Start("register");
		Press("Button", string.Empty, 0);
		Press("Button", "A");
		Press("Button", "B");
		// "A - a" switches between upper and lower case.
		Press("Button", "A - a");
		Press("Button", "c");
		Assert.Equal("ABc", Str.GetString(0));
		Press("Button", "Apagar");
		Assert.Equal("AB", Str.GetString(0));
		Press("Button", "Enter");
		Assert.Equal("AB\n", Str.GetString(0));
		Press("Button", "Fechar");
		Assert.Empty(Drawn("Button", "Fechar"));
		// -1 means no field is being edited.
		Assert.Equal(-1, Str.sfID);
		Press("Button", string.Empty, 0);
		Press("Button", "D");
		Assert.Equal("AB\nD", Str.GetString(0));
	}

	[Fact]
	public void ApagarAtOneLetterClearsAndAnEmptyTextNeverOverwrites()
	{
		Start("register");
		Press("Button", string.Empty, 2);
		Press("Button", "x");
		Assert.Equal("x", Str.GetString(2));
		Press("Button", "Apagar");
		Assert.Equal(string.Empty, Str.GetString(2));
		Str.SetString(2, "a@b.co");
		Str.SetString(2, string.Empty);
		player.Wait(0.02f);
		Assert.Equal("a@b.co", Str.GetString(2));
	}
}
