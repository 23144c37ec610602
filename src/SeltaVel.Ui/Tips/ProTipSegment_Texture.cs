/*
 * Shows a texture in a tooltip at a chosen size: the texture's own size, a square, or an explicit
 * width and height. CreateWithMaxDimension uses ScaleSizes to shrink a large image into a square
 * bound while keeping its aspect ratio.
 */
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_Texture : ProTipSegmentAbstract
	{
		private int _width;
		private int _height;

		public ProTipSegment_Texture(Texture2D texture) : base(ConsoleStyles.Instance.Styles.Tooltip.TextureStyle.Style)
		{
			Content = new GUIContent("", texture);
			_width = texture.width;
			_height = texture.height;
		}

		public ProTipSegment_Texture(Texture2D texture, int size) : base(ConsoleStyles.Instance.Styles.Tooltip.TextureStyle.Style)
		{
			Content = new GUIContent("", texture);
			_width = size;
			_height = size;
		}

		public ProTipSegment_Texture(Texture2D texture, int width, int height) : base(ConsoleStyles.Instance.Styles.Tooltip.TextureStyle.Style)
		{
			Content = new GUIContent("", texture);
			_width = width;
			_height = height;
		}

		public override Vector2 SizeNeeded()
		{
			return new Vector2(_width, _height);
		}

		/// <summary>
		/// After CommonDraw, the texture is laid out again in a box-styled area at _width by
		/// _height, however large r is.
		/// </summary>
		public override void Draw(Rect r)
		{
			CommonDraw(r, Content);
			GUILayout.BeginArea(r, ConsoleStyles.Instance.Styles.Tooltip.BoxStyle.Style);
			GUILayout.Label(Content, MainStyle, GUILayout.Width(_width), GUILayout.Height(_height));
			GUILayout.EndArea();
		}

		/// <summary>
		/// Both sizes are left as they are when they already fit. Otherwise both are divided by the
		/// larger ratio to maxDimension, so the longer side ends exactly at the bound. For 400 by
		/// 200 with a bound of 100, the ratios are 4 and 2, the scale is 4, and the result is 100
		/// by 50.
		/// </summary>
		public static void ScaleSizes(ref float width, ref float height, float maxDimension)
		{
			if ((width <= maxDimension) && (height <= maxDimension))
			{
				return;
			}
			float widthRatio = width / maxDimension;
			float heightRatio = height / maxDimension;
			float scale = Mathf.Max(new float[]
			{
				widthRatio,
				heightRatio
			});
			width /= scale;
			height /= scale;
		}

		public static ProTipSegment_Texture CreateWithMaxDimension(Texture2D image, float maxDimension)
		{
			float width = image.width;
			float height = image.height;
			ScaleSizes(ref width, ref height, maxDimension);
			// The scaled sizes are cut off to whole pixels, so 33.3 becomes 33. Images smaller
			// than the bound are never enlarged.
			return new ProTipSegment_Texture(image, (int)width, (int)height);
		}
	}
}
