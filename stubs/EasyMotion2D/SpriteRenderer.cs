// Stand-in for the EasyMotion2D sprite package: not the package, nothing is drawn. A SpriteRenderer
// keeps the sprites attached to it and their transforms, where a run can read the layout.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	public enum SpriteRendererUpdateMode
	{
		LateUpdate
	}

	/// <summary>
	/// A quad: 4 vertices and their 4 uvs on the image.
	/// </summary>
	public class Sprite : ScriptableObject
	{
		public Texture2D image;
		public Vector2[] vertices;
		public Vector2[] uvs;

		public void Init()
		{
			vertices = new Vector2[4];
			uvs = new Vector2[4];
		}
	}

	public class FontChar
	{
		public int id;
		public int width;
		public int height;
		public int xOffset;
		public int yOffset;
		public int xAdvance;
		public Sprite sprite;
	}

	public class SpriteTransform
	{
		public Vector2 position;
		public int layer;
	}

	public class SpriteRenderer : MonoBehaviour
	{
		public Material renderMode = new Material();
		public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.LateUpdate;
		public readonly List<Sprite> sprites = new List<Sprite>();
		public readonly List<SpriteTransform> spriteTransforms = new List<SpriteTransform>();
		protected Color __colorLT = Color.white;
		protected Color __colorRT = Color.white;
		protected Color __colorLB = Color.white;
		protected Color __colorRB = Color.white;

		public void Clear()
		{
			sprites.Clear();
			spriteTransforms.Clear();
		}

		public void Resize(int size)
		{
			sprites.Capacity = spriteTransforms.Capacity = System.Math.Max(size, sprites.Count);
		}

		public int AttachSprite(Sprite sprite)
		{
			sprites.Add(sprite);
			spriteTransforms.Add(new SpriteTransform());
			return sprites.Count - 1;
		}

		public SpriteTransform GetSpriteTransform(int index)
		{
			return spriteTransforms[index];
		}

		/// <summary>
		/// Hands the layout to the mesh; there is no mesh here.
		/// </summary>
		public void Apply()
		{
		}

		protected void drawBoundingBox(Vector3[] corners, Color color)
		{
			Debug.Log("drawBoundingBox " + string.Join(" ", corners) + " " + color);
		}

		protected void OnEnable()
		{
		}

		protected void OnDestroy()
		{
		}
	}
}
