using UnityEngine;

public class TweenValue
{	
	/// <summary>
	/// iTween calls updateFunction on parentGO each frame with values easing from initValue to
	/// targetValue; this object holds no state.
	/// </summary>
	public TweenValue(GameObject parentGO, string updateFunction ,float initValue, float targetValue, float duration)
	{
		//Utiliser tween value pour les compte à rebour des jalon finaux
		iTween.ValueTo(parentGO, iTween.Hash(
								"from", initValue,
								"to", targetValue,
								"time", duration,
								"onupdatetarget", parentGO,
								"onupdate", updateFunction,
								//easetype out pour arriver en douceur
								"easetype", iTween.EaseType.easeOutQuad
								));
	}
}
