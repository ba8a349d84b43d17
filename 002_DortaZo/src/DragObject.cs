/*
 * Holds a drag object's two radii and reports its moves through a Messenger broadcast.
 * PositionChange debounces to one broadcast 0.1 s later; CancelPositionChange drops any pending
 * broadcast and sends one at once.
 */
using Summoner;
using UnityEngine;

public class DragObject : MonoBehaviour
{
	public float Radii { get; private set; }

	public float MiniRadii { get; private set; }

	public void SetInfo(float miniRadii, float radii)
	{
		this.MiniRadii = miniRadii;
		this.Radii = radii;
	}

	public void PositionChange()
	{
		if (!base.IsInvoking("DelayDragObjectPosChange"))
		{
			base.Invoke("DelayDragObjectPosChange", 0.1f);
		}
	}

	public void CancelPositionChange()
	{
		if (base.IsInvoking("DelayDragObjectPosChange"))
		{
			base.CancelInvoke("DelayDragObjectPosChange");
		}
		this.DelayDragObjectPosChange();
	}

	private void DelayDragObjectPosChange()
	{
		Messenger<DragObject>.Broadcast(GameTools.ToName(MsgName.DragObjectManager_DragObjectPosChange), this);
	}
}
