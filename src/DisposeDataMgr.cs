/*
 * Keeps a static, duplicate-free list of IDispose objects and disposes all of them on ClearAll,
 * without removing them.
 */
using System;
using System.Collections.Generic;

public class DisposeDataMgr : PureSingleton<DisposeDataMgr> {
    static List<IDispose> dataList = new List<IDispose>();
	public void Add(IDispose dm)
	{
		if(!dataList.Contains(dm)) {
			dataList.Add(dm);
		}
	}

	public void ClearAll () {
		dataList.ForEach(delegate(IDispose data) {
			data.Dispose();
		});
	}
}
