/*
 * Scrolls a renderer's main texture offset each frame by Time.time times ZSpeed and YSpeed. In
 * random mode, a repeating call picks a new CounterPosition, which chooses which axes run
 * backwards. Otherwise the offset scrolls forward, optionally on the material at index
 * NumberMaterialToAdust.
 */
using UnityEngine;

public class AnimatedTexture : MonoBehaviour {
	public bool isRandomPositions;
	public int CounterPosition;
	public float YSpeed;
	public float ZSpeed;
	public Renderer rend;
	public bool isSecondTexture;
	public int NumberMaterialToAdust;

	private void Start()
	{
		rend = GetComponent<Renderer>();
		if(isRandomPositions)
		{
			// The repeat interval is drawn once here, so it stays fixed for the object's life.
			InvokeRepeating("RandomPlacing", 1f, Random.Range(1f, 2f));
		}
	}

	private void RandomPlacing()
	{
		CounterPosition = Random.Range(0, 5);
	}
	private void Update()
	{
		if (isRandomPositions)
		{
			// Offsets come from total elapsed time rather than added steps, so with YSpeed 0.5 the
			// y offset at 4 seconds is 2.
			float y = Time.time * YSpeed;
			float z = Time.time * ZSpeed;
			if (CounterPosition == 0)
			{
				rend.material.SetTextureOffset("_MainTex", new Vector2(z, y));
			}
			if (CounterPosition == 1)
			{
				rend.material.SetTextureOffset("_MainTex", new Vector2(z, -y));
			}
			if (CounterPosition == 2)
			{
				rend.material.SetTextureOffset("_MainTex", new Vector2(-z, y));
			}
			if (CounterPosition == 3)
			{
				rend.material.SetTextureOffset("_MainTex", new Vector2(-z, -y));
			}
		}
		else if(!isRandomPositions)
		{
			float y = Time.time * YSpeed;
			float z = Time.time * ZSpeed;
			if(isSecondTexture)
			{
				rend.materials[NumberMaterialToAdust].SetTextureOffset("_MainTex", new Vector2(z, y));
			}
			else
			{
				rend.material.SetTextureOffset("_MainTex", new Vector2(z, y));
			}
		}
	}
}
