/*
 * Shared base for camera image effects: Start turns the component off when image effects or the
 * assigned shader are unsupported.
 */
using UnityEngine;

namespace Assets.Pixelation.Example.Scripts
{
	[ RequireComponent(typeof(Camera))]
	[AddComponentMenu("")]
	public class ImageEffectBase : MonoBehaviour {

		public Shader shader;
		Material m_Material;


		protected virtual void Start () {

			if (!SystemInfo.supportsImageEffects) {
				enabled = false;
				return;
			}
			
			if (!shader || !shader.isSupported)
				enabled = false;
		}


		protected Material material {
			get {
			// Built on first use and destroyed in OnDisable, so re-enabling the component creates
			// a fresh material.
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}	
			return m_Material; }
		}


		protected virtual void OnDisable() {
			if( m_Material ) {
				DestroyImmediate( m_Material );
			}
		}
	}
}
