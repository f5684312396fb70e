using UnityEngine;
using System.Collections;

/// <summary>
/// Utilizada para monstrar pequenas cenas em uma simples tela fixa com uma visualização do usuario e um help de fala.
/// 
/// Mais uma das inúmuras classes que servem para montar uma pequena dinâmica de aula.
/// Está em versão Trial, ainda está sendo criada.
/// </summary>
public class SceeneComposer : PimpedMonoBehaviour
{
	
	//classes de acesso para os componentes externos.
	[SerializeField][Group("Reference")]	private FadeInFadeOut fad = default(FadeInFadeOut);
	/// <summary>
	/// Supplies guiScale; when unset it is taken from the main camera in Start.
	/// </summary>
	[SerializeField][Group("Reference")]	private ScaleScreen SSc = default(ScaleScreen);
	//reference to other object
	[SerializeField][Group("Reference")]	private Transform objSprite = default(Transform);
	
	//matryoska with the forms that will be showed.
	[SerializeField][Group("Frames")]	private Nods[] nod;

	//como viso de espera ele pega os valores do programa antes ficam esperando
	[SerializeField][Group("Personagem")]	private Material characterSprite;
	[SerializeField][Group("Personagem")]	private Texture[] displayTextures;
	
	//a gui que será chamados nos projeto para tornar a cena mais agradavel para o usuario.
	[SerializeField][Group("GUI")]	private GUISkin skin;
	[SerializeField][Group("GUI")]	private Texture[] interfaceElements;
	
	//numeros internos
	private int letter, currentNod;
	
	//sistemas de controle.
	[SerializeField][Range(0.01f, 0.1f)][Group("Configuration")]	private float delayTextApears;
	private bool passDialog = false, block;
	private string currentText = string.Empty;

	//Spaces
	private Rect 	tAB = new Rect(00, 510, 484, 300),
					tAN = new Rect(335, 535, 160, 45),
					tAT = new Rect(65, 580, 350, 235),
		
					bA1 = new Rect(65, 705, 197, 45),
					bA2 = new Rect(262, 705, 197, 45);

	private Vector3 positionOfSprite = Vector3.left;
	
	/// <summary>
	/// Método responsável por preparar a scena antes da execução, usada especificamente no inicio da scena
	/// 
	/// metodo de unity.
	/// </summary>
	private void Start()
	{
		// Looked up on the main camera when not set in the inspector.
		if(SSc == null)
			SSc = Camera.main.transform.GetComponent<ScaleScreen>();
		
		if(fad == null)
			fad = Camera.main.transform.GetComponent<FadeInFadeOut>();
		
		//set the frist frame of sprite main
		characterSprite.mainTexture = displayTextures[nod[currentNod].personagem];
		//start the pass code to the coroutine.
		StartCoroutine(ShowText(delayTextApears));
	}
	
	
	/// <summary>
	/// metodo respnsálvei por organizar a interface da cena, próprio para organizar todos os itens externos do jogo.
	/// 
	/// metodo unity
	/// </summary>
	private void OnGUI()
	{
		GUI.depth = 2;
		
		// Only swapped when a skin is already set, so a null current skin is kept.
		if(GUI.skin != null)
			GUI.skin = skin;
		
		GUI.matrix = SSc.guiScale;
		
		//background
		GUI.DrawTexture(tAB, interfaceElements[0]);
		
		GUI.color = Color.black;
		
		//personagem name
		GUI.Label(tAN, nod[currentNod].name + ":");
		
		GUI.color = Color.white;
		
		GUI.Label(tAT, currentText);
		
		// The answers appear only after the whole text is shown; pressing one takes the next node
		// from the chosen answer.
		if(nod[currentNod].question && letter >= nod[currentNod].text.Length)
		{
			if(GUI.Button(bA1, "[" +nod[currentNod].cho.responseOne + "]"))
			{
				NextNod(nod[currentNod].cho.nod1);
			}
			else if(GUI.Button(bA2, "[" +nod[currentNod].cho.responseTwo + "]"))
			{
				NextNod(nod[currentNod].cho.nod2);
			}
		}			
	}
	
	/// <summary>
	/// metodo responsalvel pelo logo de uma cena durante sua execução.
	/// 
	/// metodo unity
	/// </summary>
	private void Update()
	{
		if(Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			passDialog = true;
		}
	}

	/// <summary>
	/// Método para o funcionamento de que passa todas as falas de uma cena, a partir da que ela indica.
	/// </summary>
	/// <param name='nextNodIndex'>
	/// Uma macro do valor inteiro, será usada para indicar qual das falas do array ele irá ler.
	/// </param>
	private void NextNod(int nextNodIndex)
	{
		// Set after the -1 ending, so more answers or clicks cannot run again during the fade.
		if(block)
			return;
		
		// The callback of the node being left runs before any jump, also for -1 and -2.
		nod[currentNod].Function.Send();
		
		//se a falha for igual a -1, sería o fim da scena
		if(nextNodIndex == -1)
		{
			fad.FadeIn();
			block = true;
			return;
		}
		else if(nextNodIndex == -2)
		{
			Destroy(gameObject);
			return;
		}
		
		//se não o codigo continua normalmente.
		passDialog = false;
		
		currentText = string.Empty;
		
		currentNod = nextNodIndex;

		characterSprite.mainTexture = displayTextures[nod[currentNod].personagem];

		//resetar o efeito de letras, eso e um padrão meu que se repete muito, efeito de letras.
		letter = 0;
		
		if(objSprite != null)
	 	{
			// A flip puts the portrait at negative x and mirrors its scale; otherwise both go back
			// to positive.
			if(nod[currentNod].flipImage)
			{
				positionOfSprite = new Vector3(-Mathf.Abs(objSprite.position.x), objSprite.position.y, objSprite.position.z);
				
				objSprite.position = positionOfSprite;
				
				positionOfSprite = new Vector3(-Mathf.Abs(objSprite.localScale.x), objSprite.localScale.y, objSprite.localScale.z);
				
				objSprite.localScale = positionOfSprite;
			}
			else
			{
				positionOfSprite = new Vector3(Mathf.Abs(objSprite.position.x), objSprite.position.y, objSprite.position.z);
				
				objSprite.position = positionOfSprite;
				
				positionOfSprite = new Vector3(Mathf.Abs(objSprite.localScale.x), objSprite.localScale.y, objSprite.localScale.z);
				
				objSprite.localScale = positionOfSprite;
			}
		}
	}
	
	/// <summary>
	/// Coroutine responsável por produzir o efeito de diálogo para a scena.
	/// 
	/// coroutine é uma rotina, um padrão de elemento ui product, subjuncher.
	/// </summary>
	/// <returns>
	/// The text.
	/// </returns>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	IEnumerator ShowText(float delay = 1.0f)
	{
		// Runs until the object is destroyed; each step lasts delay seconds.
		while(true)
		{
			//Código que apenas aciona o texto que será apresentado.
			if(passDialog)
			{
				passDialog = false;
				
				// The first click shows the whole text at once; the second moves to nextNod.
				if(letter < nod[currentNod].text.Length)
				{
					currentText = nod[currentNod].text;
					
					letter = nod[currentNod].text.Length;
				}
				else if(!nod[currentNod].question)
				{
					// currentNod is always a valid index here, so this break is never reached.
					if(currentNod >= this.nod.Length)
						break;
						
					NextNod(nod[currentNod].nextNod);
				}
			}
			
			else if(letter < nod[currentNod].text.Length)
			{
				currentText += nod[currentNod].text[letter];

				letter++;
			}
			else  if(nod[currentNod].question)
			{
				// Keeps the loop waiting while a question is shown; the answer buttons advance the
				// scene.
				passDialog = true;
			}
	
	    	yield return new WaitForSeconds(delay);
		}
	}
}
