/** Auto Generate from xml Don't modify. **/
using UnityEngine;
using System.Collections.Generic;

public class OrderCfgHelper : BaseCfgHelper<OrderCfgHelper, OrderCfg>
{
	private List<OrderCfg> _orderList;
	/// <summary>
	/// The Recharge list is built on the first call and cached, so later calls return the same list
	/// even if cfgList changes.
	/// </summary>
	public List<OrderCfg> GetOrderList()
	{
		if (_orderList == null)
		{
			_orderList = new List<OrderCfg>();
			foreach (OrderCfg q in cfgList)
			{
				if (q.type == OrderType.Recharge)
				{
					_orderList.Add(q);
				}
			}
		}
		return _orderList;
	}

	/// <summary>
	/// Filters anew on each call and returns a fresh list.
	/// </summary>
	public List<OrderCfg> GetOrderList(OrderType type)
	{
		return GetAllCfg().FindAll(a=>a.type==type);
	}

}
