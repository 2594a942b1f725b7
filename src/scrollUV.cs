using UnityEngine;
 
public class scrollUV : MonoBehaviour
{
	public int[] materialIndex;
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";
		
	Vector2 uvOffset = Vector2.zero;
	
	// Use this for initialization
	void Start ()
	{
		// Set a random UV offset if we're going to be changing it's UV coords.
		if( Mathf.Abs( uvAnimationRate.x ) > 0.0001f )
		{
			uvOffset.x = Random.Range( 0.0f, 1.0f );	
		}
		
		if( Mathf.Abs( uvAnimationRate.y ) > 0.0001f )
		{
			uvOffset.y = Random.Range( 0.0f, 1.0f );	
		}
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// The offset keeps advancing while the renderer is disabled, so scrolling resumes where it
		// would have been.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(renderer.enabled)
        {
	    	for (int i = 0 ; i < materialIndex.Length; i++) 
	        {
	        	// Each index must be below the renderer's material count.
	        	renderer.materials[materialIndex[i]].SetTextureOffset( textureName, uvOffset );
	        }
        }
	}
}
