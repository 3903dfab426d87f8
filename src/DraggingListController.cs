/*
 * Feeds a long data list into a draggable panel one page at a time. SetData copies the items,
 * passes the first PageCount of them to the OnAdd callback and springs the panel back inside its
 * bounds. After that, Update adds the next page each time the spring's target y rises above the
 * highest value seen so far. Start must run before SetData, because SetData uses the panel that
 * Start caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DraggingListController : MonoBehaviour {
	public int PageCount = 10;
	private UIDraggablePanel _draggablePanel;
	private SpringPanel _springPanel;
	private float _prevSpringPanelY;

	private List<object> _dataList = new List<object>();
	private int _currentLastIndex = 0;

	// 추가함수
	private OnAdd _onAdd = null;

	public delegate void OnAdd(object obj);
	public delegate void OnDragEnded(object obj);

	void Start () {
		_draggablePanel = this.GetComponent<UIDraggablePanel>();
		_draggablePanel.onDragFinished = OnDragFinished;
	}
	
	// Update is called once per frame
	void Update () {
		lock (_dataList)
		{
			// Nothing happens until SetData has created the spring, so _onAdd is already set by
			// then. With 25 items and PageCount 10, SetData adds items 0–9, and later rises add
			// 10–19, then 20–24. Once the list is used up, remainCount is zero or negative and the
			// loop adds nothing.
			if (null != _springPanel) {
				if (_prevSpringPanelY < _springPanel.target.y) {
					_prevSpringPanelY = _springPanel.target.y;
					
					int beginIndex = _currentLastIndex + 1;
					int remainCount = _dataList.Count - beginIndex;
					int countTodo = remainCount > PageCount ? PageCount : remainCount;
					
					for(int i = beginIndex ; i < beginIndex + countTodo ; i ++)
					{
						object tileData = _dataList[i];
						_onAdd(tileData);
						_currentLastIndex = i;
					}
				}
			}
		}
	}

	public void SetData(System.Collections.IEnumerable dataList, OnAdd onAdd)
	{
		_currentLastIndex = 0;
		_onAdd = onAdd;
		
		lock (_dataList)
		{
			_dataList.Clear();
			foreach(object obj in dataList)
			{
				_dataList.Add(obj);
			}
			
			int countTodo = _dataList.Count > PageCount ? PageCount : _dataList.Count;
			
			for(int i = 0 ; i < countTodo ; i ++)
			{
				object tileData = _dataList[i];
				_onAdd(tileData);
				_currentLastIndex = i;
			}
		}

		_draggablePanel.ResetPosition();
		
		// pull back active tile
		Vector3 constraint = _draggablePanel.panel.CalculateConstrainOffset(_draggablePanel.bounds.min, _draggablePanel.bounds.max);
		SpringPanel.Begin(_draggablePanel.gameObject, _draggablePanel.transform.localPosition + constraint, 13f);
		// The spring is started on the panel's object, which is this object because the panel was
		// fetched from it. Its starting target y becomes the baseline that Update compares
		// against.
		_springPanel = this.GetComponent<SpringPanel>();
		if( null != _springPanel )
			_prevSpringPanelY = _springPanel.target.y;
	}

	void OnDragFinished()
	{
		Vector3 constraint = _draggablePanel.panel.CalculateConstrainOffset(_draggablePanel.bounds.min, _draggablePanel.bounds.max);

		if (constraint.y < 0) {
		}
	}
}
