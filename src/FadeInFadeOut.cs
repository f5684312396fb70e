using UnityEngine;

public class FadeInFadeOut : PimpedMonoBehaviour {

	/// <summary>
	/// Full-screen fade drawn in OnGUI; FadeIn goes from 0 to 1 and may load a scene at the end,
	/// FadeOut goes from 1 to 0.
	/// </summary>
	[Group("Raferencias"), SerializeField]
	// Textura usada para realizar o fading. Textura branca preenche toda a tela
	private Texture textureFades;

	// Velocidade que o fading ocorrera. Quanto maior mais rapida a transição
	[Group("Configuration"), SerializeField, Range(0.1f, 1f)]
	private float fadeSpeed = 0.3f;

	[SerializeField]
	// decide se a animação começa executanto o fade out assim que o objeto e carregado
	private bool runFadeOutOnStart;

	[SerializeField]
	// decide fazer fade out depois do fade in
	private bool pingPong;

	[Group("Configuration"), SerializeField]
	// nivel pra carregar apos fadein completar
	private string nextLevelName;

	private	bool	actived;

	// Alpha atual do objeto, iniciando em fade in
	private float alpha;

	// 1 e pra fadein -1 repoloar
	private int fadeDirection = 1;


	// OnGui e chamando pelo gameobject assim que for atualiza pelo script

	private void OnGUI()
	{
		// Stays invisible until FadeIn or FadeOut is called.
		if (!actived) return;
		
		GUI.depth = 1;

		// Pega o alpha mais recente (1 para fade in, -1 para sair)
		alpha += (fadeDirection * fadeSpeed * Time.deltaTime);

		// Limita o alpha para 0 ate 1 para clarear ou escurecer a tela
		alpha = Mathf.Clamp01(alpha);

		Color tempColor = GUI.color;

		// coloca o novo valor do alpha na cor usando pra usar no fade in/out
		tempColor.a = alpha;

		// Atualiza o alpha no GUI
		GUI.color = tempColor;

		// desenha a textura que covrira toda a canvas, mudando o alpha acima
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureFades);

		// se fizer fade in e alpha==1 e houver um nivel definido, carrega o proximo nivel
		if (fadeDirection == 1 && alpha == 1f && nextLevelName != string.Empty) Application.LoadLevel(nextLevelName);
	}

	public void FadeIn() {

		actived = true;
		alpha = 0f;
		fadeDirection = 1;
	}

	public void FadeOut(string levelName = "current") {

		// Any argument other than "current" is replaced by nextLevelName, and levelName is not
		// used after that.
		if (levelName != "current") levelName = nextLevelName;

		actived = true;
		alpha = 1f;
		fadeDirection = -1;

		// With pingPong set, a fade-in starts 3 seconds after a fade-out starts.
		if (pingPong) Invoke("PingPong", 3f);
	}

	private void Start() {
		
		if (runFadeOutOnStart) FadeOut();
	}

	public void PingPong() {

		FadeIn();
	}
}
