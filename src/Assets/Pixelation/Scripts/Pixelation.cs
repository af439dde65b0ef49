/*
 * Pixelates the camera image by passing a per-axis block count and block size to the inherited
 * shader material, then blitting the source through it.
 */
using System;
using UnityEngine;
using Assets.Pixelation.Example.Scripts;

namespace Assets.Pixelation.Scripts
{
    [ExecuteInEditMode]
    [AddComponentMenu("Image Effects/Color Adjustments/Pixelation")]
    public class Pixelation : ImageEffectBase {
        [Range(64.0f, 512.0f)]
        public float BlockCount = 128;

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
			//Correcting non-square resolutions and aspects
			float aspect = Camera.main.aspect;
			// Dividing the vertical count by the aspect keeps blocks square; for example, 128
			// blocks at 16:9 (aspect about 1.78) gives 72 rows.
			Vector2 imageBlockCount = new Vector2(BlockCount, (BlockCount) / aspect);
			Vector2 imageBlockSize = new Vector2 (1.0f / imageBlockCount.x, 1.0f / imageBlockCount.y);

			//Setting shader values
			material.SetVector ("BlockCount", imageBlockCount); 
			material.SetVector ("BlockSize", imageBlockSize);
			
			//Blitting the shader to texture destination
            Graphics.Blit(source, destination, material);
        }
    }
}
