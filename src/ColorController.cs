/*
 * Holds lists of skill sprites and materials and exposes the most recently awakened instance
 * through the static ins.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorController : MonoBehaviour
{
		public static ColorController ins;
		public List<Sprite> listSpriteSkillNormal;
		public List<Material> listMaterial;
		public List<Material> listMaterialTrailRenderer;
		public List<Material> listMaterialKamejoko;
		public List<Sprite> listSpriteKaioKen;

		void Awake ()
		{
				ins = this;
		}
}
