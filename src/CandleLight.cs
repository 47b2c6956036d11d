using UnityEngine;

/// <summary>
/// Simulates a flickering candle by periodically varying the color of the attached light.
/// </summary>
public class CandleLight : MonoBehaviour {
	private float delay;

	/// <summary>
	/// Called before the first frame update.
	/// </summary>
	private void Start() {
		
	}
	
	/// <summary>
	/// Updates the light color every 0.05 seconds.
	/// </summary>
	private void Update() {
		// Delay starts at zero, so the first frame updates; green then spans 0.7 to 1.0.
		delay -= Time.deltaTime;

		if(delay > 0) {
			return;
		}
		
		// Change the hue of the light to create the flame illusion.
		light.color = new Color(1f, (0.7f + Mathf.Sin(Time.time * 10f) * 0.15f + 0.15f), 0.35f);
		
		delay = 0.05f;
	}
}
