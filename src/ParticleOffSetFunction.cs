/*
 * After Starting is called, steps the renderer's main texture x offset by pass every 0.1 seconds
 * until Destroy stops the loop and removes the object.
 */
using UnityEngine;
using System.Collections;

public class ParticleOffSetFunction : MonoBehaviour {

  [SerializeField]
  float pass = 1;
  float xTile = 1;

  Vector2 offset = new Vector2();
  Renderer rend;

  public void Starting () {

	  offset = Vector2.zero;
    rend = GetComponent<Renderer>();
    xTile = 1 - pass;
	  StartCoroutine("TextureUpdate");
	} 
     
	IEnumerator TextureUpdate() {
		while(true){
		  offset.x += pass;
			// With pass 0.25, xTile is 0.75, so offsets run 0.25, 0.5, 0.75, then 0.
			if(offset.x > xTile){
				offset.x = 0;
			}
			rend.material.SetTextureOffset("_MainTex", offset);
			yield return new WaitForSeconds(0.1f);
		}
	}

  public void Destroy () {

    StopCoroutine("TextureUpdate");
    Destroy(gameObject);
  }
}
