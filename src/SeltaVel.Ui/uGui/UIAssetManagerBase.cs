using UnityEngine;

namespace SeltaVel.Ui.uGui
{
	/// <summary>
	/// Colours a uGUI component (T) of its game object from the theme asset (R_Ui/SO_uGUIManager): once on Awake,
	/// and every frame while the asset has dynamic update on.
	/// </summary>
	public abstract class UIAssetManagerBase<T> : MonoBehaviour where T : Component
	{
		[Header("RESOURCES")]
		public UIManager UIManagerAsset;

		protected T Asset;

		protected virtual void OnEnable()
		{
			if (UIManagerAsset == null)
			{
				UIManagerAsset = SeltaVel.Ui.Resources.R_Ui.SO_uGUIManager.Get();
			}
		}

		protected virtual void Awake()
		{
			// Unity calls Awake before OnEnable, so the theme is loaded here before the first
			// UpdateAsset.
			OnEnable();
			if (Asset == null)
			{
				Asset = gameObject.GetComponent<T>();
			}
			UpdateAsset();
		}

		protected virtual void LateUpdate()
		{
			// With dynamic update off, colours are applied only once, in Awake.
			if (UIManagerAsset != null && UIManagerAsset.enableDynamicUpdate)
			{
				UpdateAsset();
			}
		}

		protected abstract void UpdateAsset();
	}
}
