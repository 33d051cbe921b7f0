/*
 * Base component for a managed list entry: InitItem activates it and stores its data, key and
 * owning ItemManager, while the state calls only toggle beChose for subclasses.
 */
using UnityEngine;


public abstract class BaseItem<T> : MonoBehaviour
{
    public ItemManager<T> itemManager;
    public bool beChose;
    public T dataVO;

    public int key;

    public virtual void InitItem(T vo,  ItemManager<T> it, int id = -1)
    {
        gameObject.SetActive(true);
        key = id;
        itemManager = it;
        dataVO = vo;
    }

    public virtual void SetChoseState()
    {
        beChose = true;
    }

    public virtual void SetNormalState()
    {
        beChose = false;
    }

    public virtual void RefreshView()
    {

    }

}
