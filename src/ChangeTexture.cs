/*
 * Cycles ani through the names in spriteName, advancing every changeInterval seconds of Time.time
 * and wrapping to the first name.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour
{
		public UISprite ani;
		public string[] spriteName;
		public float changeInterval = 0.33f;

		void Start ()
		{
				
		}

		void Update ()
		{
				if (spriteName.Length == 0)
						return;
				int index = Mathf.FloorToInt (Time.time / changeInterval);
				index %= (spriteName.Length);
				ani.spriteName = spriteName [index];
		}
}
