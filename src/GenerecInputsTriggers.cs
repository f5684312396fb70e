using UnityEngine;
/// <summary>
/// Componente genérico para disparar uma ou  várias funçẽos no mesmo script.
/// 
/// Se comporte de forma similar ao invoke, contudo, um pouco mais customizado.
/// Seu sistema é simples, coloque os valores necessários no inspetor da classe e quando a ação for chamada ela
/// enviará os argumentos passados para the necessary moments.
/// o tempo de invoke são acumulativos!
/// </summary>
public class GenerecInputsTriggers:MonoBehaviour
{
	[SerializeField]public bool available = true;
	/// <summary>
	/// Supported: "all", "leftMouse", "rightMouse", "midleMouse", "touch"; any other text never
	/// fires the trigger.
	/// </summary>
	[SerializeField]private string mode = "all";
	[SerializeField]private Actions[] action;
	[HideInInspector]private float time;
	
	/// <summary>
	/// Testa a ocorrência do evento, caso tenha ocorrido ele realiza os invocações configuradas.
	/// Roda a cada frame, pois anyKeyDown vale só no frame da tecla.
	/// </summary>
	private void Update()
	{
		//Nesta região faz se o calculo do evento inicial
		#region Init

		if(available)
		{
			switch(mode)
			{
				case "all": 
					// Once available turns false it stays false, so the trigger fires once.
					if(Input.touchCount > 0 || Input.anyKeyDown) available = false; break;
				  
				case "leftMouse":
					if(Input.GetMouseButton(0)) available = false; break;
						 
				case "rightMouse": 
					if(Input.GetMouseButton(1)) available = false; break;
				
				case "midleMouse":
					if(Input.GetMouseButton(2)) available = false; break;
					
				case "touch":
					if(Input.touchCount > 0) available = false; break;
			}
			#endregion
		}
		//Nesta região executam se as ações configuradas
		#region Update
		
		if(!available)
		{
			foreach(Actions i in action)
			{
				// Zero-delay actions are sent before time grows, in the very first trigger frame.
				if(i.clok == 0 && i.avaliable)
				{
					// componentTarget must not be null; DontRequireReceiver only covers a missing
					// method.
					i.componentTarget.SendMessage(i.function, SendMessageOptions.DontRequireReceiver);
					i.avaliable = false;
				}
			}
			
			// time is counted from the trigger, not from scene start, so each clok is an offset
			// from the input.
			time += Time.deltaTime;
			
			foreach(Actions i in action)
			{
				if(i.clok <= time && i.avaliable) 
				{
					i.componentTarget.SendMessage(i.function, SendMessageOptions.DontRequireReceiver);
					i.avaliable = false;
				}
			}
			
			// The component turns itself off after 10 seconds; this matches the 0 to 10 range on
			// clok.
			enabled = time <= 10 ? true : false;
		}		
		#endregion
	}
}
