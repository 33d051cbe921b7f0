/*
 * Spawns one prefab instance per data object under a parent transform, keeps those that carry a
 * BaseItem<T>, and tracks one selected item. CreateItems stores the parent and prefab that both
 * AddItem overloads reuse later, so it has to run first, and items must be assigned before any
 * item is created. Selecting, adding, deleting and refreshing each call the matching Action field
 * when one is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager<T>
{
    Transform mroot;
    GameObject mprefab;
    public List<BaseItem<T>> items;
    public BaseItem<T> curItem;

  
    public Action<BaseItem<T>> OnDeleteItem;
    public Action<BaseItem<T>> OnAddItem;
    public Action<BaseItem<T>> OnChoseItem;
    public Action<BaseItem<T>> OnRefreshItem;
    /// <summary>
    /// Destroys the current items and clears the selection before building. A null list leaves the
    /// manager empty, and items built here get key -1.
    /// </summary>
    public void CreateItems(List<T> itemVOList, Transform root, GameObject prefab)
    {
        mroot = root;
        mprefab = prefab;
        ClearItem();
        if (itemVOList == null)
            return;
        foreach (var res in itemVOList)
        {
            // Parenting keeps the instance's world position, which can change its local scale
            // under a scaled parent, so the scale is reset to one right after.
            GameObject go = GameObject.Instantiate(prefab, root.transform, true);
            go.transform.localScale = Vector3.one;
            BaseItem<T> item = go.GetComponent<BaseItem<T>>();
            if (item != null)
            {
                items.Add(item);
                item.InitItem(res, this);
            }
        }
    }

    /// <summary>
    /// Unlike the list overload, existing items are not cleared first, and each dictionary key
    /// becomes the new item's key.
    /// </summary>
    public void CreateItems(Dictionary<int, T> itemVOList, Transform root, GameObject prefab)
    {
        mroot = root;
        mprefab = prefab;
        foreach (var key in itemVOList.Keys)
        {
            GameObject go = GameObject.Instantiate(prefab, root.transform, true);
            go.transform.localScale = Vector3.one;
            BaseItem<T> item = go.GetComponent<BaseItem<T>>();
            if (item != null)
            {
                items.Add(item);
                item.InitItem(itemVOList[key], this, key);
            }
        }
    }

    /// <summary>
    /// The previous item goes back to normal before the new one is marked, so only one item shows
    /// as chosen.
    /// </summary>
    public void ChoseItem(BaseItem<T>  it)
    {
        if (curItem != null)
        {
            curItem.SetNormalState();
        }
        curItem = it;
        curItem.SetChoseState();
        if (OnChoseItem != null)
        {
            OnChoseItem(curItem);
        }
    }

    public void ChoseFirstItem()
    {
        if (items.Count > 0)
        {
            if (curItem != null)
            {
                curItem.SetNormalState();
            }
            curItem = items[0];
            curItem.SetChoseState();
                if (OnChoseItem != null)
                {
                    OnChoseItem(curItem);
                }

        }
    }

    /// <summary>
    /// Listeners hear about the item before it leaves the list and its GameObject is destroyed.
    /// Selection then moves to the first remaining item, or stays empty if none remain.
    /// </summary>
    public void DeleItem(  BaseItem<T> it)
    {
        if (OnDeleteItem != null)
        {
            OnDeleteItem(it);
        }
        items.Remove(it);
        curItem = null;
        GameObject.Destroy(it.gameObject);
        ChoseFirstItem();
    }

    /// <summary>
    /// Reuses the prefab and parent stored by the last CreateItems call.
    /// </summary>
    public void AddItem(  T it,int id)
    {
        GameObject go = GameObject.Instantiate(mprefab, mroot.transform, true);
        go.transform.localScale = Vector3.one;
        BaseItem<T> item = go.GetComponent<BaseItem<T>>();
        if (item != null)
        {
            items.Add(item);
            Debug.Log(id);
            item.InitItem(it, this,id);
        }
        if (OnAddItem != null)
        {
            OnAddItem(item);
        }

    }


    public void AddItem(T it)
    {
        GameObject go = GameObject.Instantiate(mprefab, mroot.transform, true);
        go.transform.localScale = Vector3.one;
        BaseItem<T> item = go.GetComponent<BaseItem<T>>();
        if (item != null)
        {
            items.Add(item);
            item.InitItem(it, this);
        }
        if (OnAddItem != null)
        {
            Debug.Log(666);
            Debug.Log(OnAddItem.Method.Name);
            Debug.Log(OnAddItem.Method.ToString());
            OnAddItem(item);
        }
    }


    public void RefreshCurItem()
    {
        if (curItem != null)
        {
           curItem.RefreshView();
            if (OnRefreshItem != null)
            OnRefreshItem(curItem);
        }
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, but the list is cleared at once, so the items
    /// stop being tracked immediately.
    /// </summary>
    public void ClearItem()
    {
        if(items!=null)
        {
            foreach (var s in items)
            {
                GameObject.Destroy(s.gameObject);
            }
            items.Clear();
        }
        curItem = null;
    }
}
