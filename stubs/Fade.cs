// STAND-IN FOR THE COMMUNITY FADE HELPER (Fade): TAKES A MATERIAL'S ALPHA FROM ONE VALUE TO ANOTHER OVER SOME SECONDS
using System.Collections;
using UnityEngine;

public enum EaseType { In }

public class Fade : MonoBehaviour {

	public static Fade use;

	void Awake()
	{
		use = this;
	}

	//EaseType.In EASES IN (T SQUARED)
	public IEnumerator Alpha(Material material, float start, float end, float timer, EaseType easeType)
	{
		for (float t = 0; t < 1; t += Time.deltaTime / timer)
		{
			SetAlpha(material, Mathf.Lerp(start, end, t * t));
			yield return null;
		}
		SetAlpha(material, end);
	}

	void SetAlpha(Material material, float alpha)
	{
		Color color = material.color;
		color.a = alpha;
		material.color = color;
	}
}
