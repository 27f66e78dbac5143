/*
 * Scratch-to-reveal dust. Process turns a held touch inside the dust sprite's world rectangle into
 * a point on a 150×60 grid. OnPostRender draws the eraser material there into the current render
 * target with GL, reads the grid back and measures how much of it is painted. When that share
 * reaches percent_to_show, or Finish is called, isCleared is set and the dust's _Alpha fades to 0
 * over showing_time. Init must run first, to measure the dust and clear the target once.
 */
using UnityEngine;

public class MaskCamera : InputBase
{
	public static MaskCamera Instance;

	public GameObject dust;

	public Material eraser_material;

	private bool clear_gl;

	private Rect screen_rect;

	private Vector2? newHolePosition;

	private bool image_shown;

	private bool image_showing;

	private float cur_time;

	private int count;

	public bool isCleared;

	/// <summary>
	/// The eraser footprint in grid cells is its texture size divided by this, so a 50-pixel-wide
	/// eraser covers 20 of the 150 columns.
	/// </summary>
	private float scale = 2.5f;

	private int Width = 150;

	private int Height = 60;

	private float percent_to_show = 0.1f;

	private float showing_time = 1f;

	public bool IsImageShown
	{
		get
		{
			return image_shown;
		}
	}

	private void Awake()
	{
		Instance = this;
	}

	public void Init()
	{
		Bounds bounds = dust.GetComponent<SpriteRenderer>().bounds;
		screen_rect.x = bounds.min.x;
		screen_rect.y = dust.GetComponent<Renderer>().bounds.min.y;
		screen_rect.width = dust.GetComponent<Renderer>().bounds.size.x;
		screen_rect.height = dust.GetComponent<Renderer>().bounds.size.y;
		dust.GetComponent<Renderer>().material.SetFloat("_Alpha", 1f);
		image_showing = false;
		image_shown = false;
		clear_gl = true;
		newHolePosition = null;
		dust.SetActive(true);
		count = 0;
	}

	public void Release()
	{
		image_showing = false;
		image_shown = false;
	}

	public void SetPercentToShow(float value)
	{
		percent_to_show = value;
	}

	public void Finish()
	{
		ShowImage();
		isCleared = true;
	}

	public void ShowImage()
	{
		image_showing = true;
		image_shown = false;
		cur_time = 0f;
	}

	public void Process()
	{
		newHolePosition = null;
		if (!image_showing && !image_shown)
		{
			if (Input.GetMouseButton(0))
			{
				Vector2 touchPosition = InputManager.Instance.GetTouchPosition();
				Rect rect = screen_rect;
				if (rect.Contains(touchPosition))
				{
					// Maps the world touch to grid cells: with the rect spanning x 2..12, a touch
					// at x 7 gives 150 × 5 / 10 = 75.
					newHolePosition = new Vector2((float)Width * (touchPosition.x - rect.xMin) / rect.width, (float)Height * (touchPosition.y - rect.yMin) / rect.height);
				}
			}
		}
		else if (image_showing)
		{
			cur_time += Time.deltaTime;
			// Alpha drops from 1 to 0.5 on the first fading frame and reaches 0 at showing_time.
			dust.GetComponent<Renderer>().material.SetFloat("_Alpha", Mathf.Lerp(0.5f, 0f, cur_time / showing_time));
			if (cur_time >= showing_time)
			{
				image_showing = false;
				image_shown = true;
			}
		}
	}

	private float CleaningPercent(Texture2D texture)
	{
		float num = 0f;
		for (int i = 0; i < Width; i++)
		{
			for (int j = 0; j < Height; j++)
			{
				if (texture.GetPixel(i, j).a != 0f)
				{
					num += 1f;
				}
			}
		}
		// Returns the share of grid pixels with any alpha; with the default 0.1 threshold, 900 of
		// the 9000 pixels must be painted.
		return num / (float)(Width * Height);
	}

	public void OnPostRender()
	{
		if (!image_shown && !image_showing)
		{
			if (clear_gl)
			{
				clear_gl = false;
				// Clears only once after Init, so holes drawn on later frames accumulate.
				GL.Clear(false, true, new Color(0f, 0f, 0f, 0f));
			}
			if (newHolePosition.HasValue)
			{
				Texture2D texture = CutHole(newHolePosition.Value);
				if (CleaningPercent(texture) >= percent_to_show)
				{
					Debug.Log("isCleared");
					ShowImage();
					isCleared = true;
				}
				Object.Destroy(texture);
			}
		}
	}

	private Texture2D CutHole(Vector2 imageLocalPosition)
	{
		Rect rect = new Rect(0f, 0f, 1f, 1f);
		// Destination quad in LoadOrtho's 0..1 space, centred on the hole: a grid point at x 75
		// with a 20-cell footprint spans 65/150 to 85/150.
		Rect rect2 = new Rect((imageLocalPosition.x - 0.5f * ((float)eraser_material.mainTexture.width / scale)) / (float)Width, (imageLocalPosition.y - 0.5f * ((float)eraser_material.mainTexture.height / scale)) / (float)Height, (float)eraser_material.mainTexture.width / ((float)Width * scale), (float)eraser_material.mainTexture.height / ((float)Height * scale));
		GL.PushMatrix();
		GL.LoadOrtho();
		for (int i = 0; i < eraser_material.passCount; i++)
		{
			eraser_material.SetPass(i);
			GL.Begin(GL.QUADS);
			GL.Color(Color.white);
			GL.TexCoord2(rect.xMin, rect.yMax);
			GL.Vertex3(rect2.xMin, rect2.yMax, 0f);
			GL.TexCoord2(rect.xMax, rect.yMax);
			GL.Vertex3(rect2.xMax, rect2.yMax, 0f);
			GL.TexCoord2(rect.xMax, rect.yMin);
			GL.Vertex3(rect2.xMax, rect2.yMin, 0f);
			GL.TexCoord2(rect.xMin, rect.yMin);
			GL.Vertex3(rect2.xMin, rect2.yMin, 0f);
			GL.End();
		}
		GL.PopMatrix();
		Texture2D texture2D = new Texture2D(Width, Height);
		texture2D.ReadPixels(new Rect(0f, 0f, Width, Height), 0, 0);
		bool updateMipmaps = false;
		texture2D.Apply(updateMipmaps);
		bool highQuality = false;
		texture2D.Compress(highQuality);
		RenderTexture.active = null;
		return texture2D;
	}
}
