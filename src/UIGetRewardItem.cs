/*
 * Wraps a reward GameObject and caches its TweenAlpha and TweenPosition; UpdateItem and Dispose
 * have empty bodies.
 */
using UnityEngine;

public class UIGetRewardItem : IDispose
{
	internal TweenAlpha ta;
	internal TweenPosition tp;
	public UIGetRewardItem(GameObject go)
	{
		ta = go.GetComponent<TweenAlpha>();
		tp = go.GetComponent<TweenPosition>();
	}

	public void UpdateItem(ItemData data)
	{
	}

	public void Dispose()
	{
	}
}
