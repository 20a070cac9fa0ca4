using UnityEngine;  
using System.Collections;

public class severDataPusher : MonoBehaviour {

// Use this for initialization
void Start () {
StartCoroutine(pushToServerDB("fgfh"));

}


/// <summary>
/// Sends a plain GET; only an error is logged and the response body is ignored.
/// </summary>
public IEnumerator pushToServerDB(string post_url  ) {
		
	WWW hs_post = new WWW(post_url);
    yield return hs_post; // Wait until the download is done
	 
			
			if(hs_post.error!=null){
			
			print("There was an error posting the high score: "+hs_post.error);
			
			}

		}//end of func


}
