/*
 * Draws a full-screen single-colour overlay and animates it toward a target colour. StartFade sets
 * the target and a per-second colour rate. OnGUI steps the colour by rate × deltaTime and snaps to
 * the target once the remaining gap fits in one step. Update keeps deltaTime in real seconds
 * whatever the timeScale. The colour lives in a 1×1 texture drawn at GUI depth -1000, in front of
 * higher-depth GUI.
 */
using UnityEngine;

public class cameraFade : MonoBehaviour {
	private Texture2D m_FadeTexture;
	private GUIStyle m_BackgroundStyle= new GUIStyle();
	public Color m_CurrentScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	private Color m_TargetScreenOverlayColor= new Color(0.0f, 0.0f, 0.0f, 0.0f);
	private Color m_DeltaColor= new Color(0.0f, 0.0f, 0.0f, 0.0f);
	private int m_FadeGUIDepth = -1000;
	public bool finishedFade = true;
	private float deltaTime = 0.02f;
	
	private void Awake() {
		m_FadeTexture = new Texture2D(1, 1);
		m_BackgroundStyle.normal.background = m_FadeTexture;
		SetScreenOverlayColor(m_CurrentScreenOverlayColor);
	}
	
	private void OnGUI(){
		if(m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor){
			// Once the colour gap is smaller than one step, every channel snaps to the target.
			if(Vector4.Distance(m_CurrentScreenOverlayColor, m_TargetScreenOverlayColor) < ((Vector4)m_DeltaColor).magnitude * deltaTime){
				m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
				SetScreenOverlayColor(m_CurrentScreenOverlayColor);
				m_DeltaColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
				finishedFade = true;
			}
			else{
				SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * deltaTime);
				finishedFade = false;
			}
		}
		else{
			finishedFade = true;
		}

		// Nothing is drawn while the overlay is fully transparent.
		if(m_CurrentScreenOverlayColor.a > 0f){
			GUI.depth = m_FadeGUIDepth;
			GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
		}
	}
	
	private void Update(){
		if(Time.timeScale <= 0f){
			// Paused: the scaled delta is 0, so the real frame time is used.
			deltaTime = Time.unscaledDeltaTime;
		}else if(Time.timeScale < 1f){
			// Undoes slow motion. For example, timeScale 0.5 with a scaled delta of 0.01 gives
			// 0.02 real seconds.
			deltaTime = 1f / Time.timeScale * Time.deltaTime;
		}else{
			deltaTime =  Time.deltaTime;
		}
	}
	
	public void SetScreenOverlayColor(Color newScreenOverlayColor){
		// finishedFade is cleared here, and OnGUI sets it again once current matches target.
		finishedFade = false;
		m_CurrentScreenOverlayColor = newScreenOverlayColor;
		m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
		m_FadeTexture.Apply();
	}

	public void StartFade(Color newScreenOverlayColor, float fadeDuration) {
		// A zero or negative duration applies the colour at once and avoids dividing by zero.
		if(fadeDuration <= 0f){
			m_TargetScreenOverlayColor = newScreenOverlayColor;
			SetScreenOverlayColor(newScreenOverlayColor);
		}else{
			finishedFade = false;
			m_TargetScreenOverlayColor = newScreenOverlayColor;
			// Example: alpha 0 to 1 over 2 s gives 0.5 alpha per second.
			m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
		}
	}
}
