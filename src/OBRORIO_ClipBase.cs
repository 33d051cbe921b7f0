using UnityEngine;

public class OBRORIO_ClipBase : MonoBehaviour
{
    public Animator Ator;
    /// <summary>
    /// Holds the speed saved by PauseClip; it starts at 1 so play calls before any pause run at
    /// normal speed.
    /// </summary>
    private float speed = 1f;
    /// <summary>
    /// Hidden by a subclass Awake of the same name, because Unity calls only the most derived
    /// private method, so subclasses must find Ator themselves.
    /// </summary>
    private void Awake()
    {
        if (Ator == null)
        {
            Ator = GetComponent<Animator>();
        }
    }


    private void Update()
    {

    }
    /// <summary>
    /// 动画进入
    /// </summary>
    /// <param name="_stateInFo"></param>
    public virtual void OnClipEnter(AnimatorStateInfo _stateInFo) { }

    /// <summary>
    /// 动画更新
    /// </summary>
    /// <param name="_stateInFo"></param>
    public virtual void OnAlipUpdate(AnimatorStateInfo _stateInFo) {}

    /// <summary>
    /// 动画退出
    /// </summary>
    /// <param name="_stateInFo"></param>
    public virtual void OnAlipExit(AnimatorStateInfo _stateInFo) { }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_StateName">状态名</param>
    /// <param name="_layer">层级</param>
    /// <param name="_normalTime">正常的时间</param>
    public void PlayClip(string _StateName, int _layer, float _normalTime)
    {
        if (Ator)
        {
            Ator.Play(_StateName, _layer, _normalTime);
        }
    }

    /// <summary>
    /// 继续播放动画
    /// </summary>
    public void PlayClip()
    {
        if (Ator)
        {
            // Restores the speed saved by the last pause; if the animator speed changed meanwhile,
            // that change is overwritten.
            Ator.speed = speed;
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_StateName"></param>
    public void PlayClip(string _StateName)
    {
        if (Ator)
        {
            Ator.speed = speed;
            Ator.Play(_StateName);
        }
    }

    /// <summary>
    /// 暂停动画
    /// </summary>
    public void PauseClip()
    {
        if (Ator)
        {
            // Saving the current speed lets PlayClip resume at it; when already stopped, the
            // speed saved earlier is kept.
            if (Ator.speed != 0) { speed = Ator.speed; }
            Ator.speed = 0;
        }
    }

    /// <summary>
    /// 获取动画名所对应Id
    /// </summary>
    /// <param name="_name">动画名</param>
    /// <returns></returns>
    public int ToHash(string _name)
    {
        return Animator.StringToHash(_name);
    }

    /// <summary>
    /// 执行状态机中的Ture
    /// </summary>
    /// <param name="_boolName"></param>
    public void OpenBool(string _boolName)
    {
        // Unlike the play helpers this has no null check, so it throws when Ator is unset.
        Ator.SetBool(_boolName, true);
    }

    /// <summary>
    /// 关闭状态机的Ture
    /// </summary>
    /// <param name="_boolName"></param>
    public void CloseBool(string _boolName)
    {
        Ator.SetBool(_boolName, false);
    }
    /// <summary>
    /// 获取当前动画的播放次数
    /// </summary>
    /// <param name="_info">状态信息</param>
    /// <param name="_StateName">状态名</param>
    /// <returns></returns>
    public int GetCurrentPlayCount(AnimatorStateInfo _info, string _StateName)
    {
        // Whole passes completed so far; a state not matching the name reports 0.
        if (_info.IsName(_StateName)) { return (int)_info.normalizedTime; }
        return 0;
    }
}
