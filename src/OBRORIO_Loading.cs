/*
 * Runs in the loading scene. On start it frees unused assets and, if OBRORIO_SceneManager.CurScene
 * names a scene, loads that scene asynchronously with activation held back. Once loading reaches
 * Unity's 0.9 mark and WaitTime has passed, it either closes the GLEye effect with LoadScene as
 * the callback or calls LoadScene directly, which activates the scene and clears the pending name.
 */
using System;
using System.Collections;
using OBRORIO;
using OBRORIO.Effect;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

[AddComponentMenu("OBRORIO/LoadScene/OBRORIO_Loading")]
public class OBRORIO_Loading : OBRORIO.OBRORIO_OBRORIO
{
    #region # Variables
    private AsyncOperation aync;
    public OBRORIO_Effect_GLEye Effect_Eye;
    public float WaitTime;
    public bool IsUse_EffectEye;
    #endregion

    #region # Unity Event Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        OnInit();
    }
    #endregion
    #region # Init OBRORIO_Loading Methods

    /// <summary>
    /// OBRORIOLoading을 초기화 시킨다.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInit()
    {
        // Unity's bool conversion treats a missing or destroyed component as false. The lookup
        // happens only in that case, and only when IsUse_EffectEye is set.
        if (!Effect_Eye)
        {
            if (IsUse_EffectEye)
            {
                Effect_Eye = GetComponent<OBRORIO_Effect_GLEye>();
            }
        }

        ResourcesUnloadUnusedAssets();

        // An empty name means nothing is pending, so no load starts and the loading scene stays.
        if (OBRORIO_SceneManager.CurScene != string.Empty)
        {
            StartCoroutine(LoadingCor());
        }
    }

    #endregion

    #region # Loading Scene Methdos

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResourcesUnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        // Waiting for finalizers and collecting again also reclaims objects those finalizers
        // released.
        GC.WaitForPendingFinalizers();
        GC.Collect();
    }

    /// <summary>
    /// Loading 씬 코루틴
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator LoadingCor()
    {
        yield return new WaitForSeconds(1f);

        float t = 0;

        aync = SceneManager.LoadSceneAsync(OBRORIO_SceneManager.CurScene, LoadSceneMode.Single);
        aync.allowSceneActivation = false;

        // With allowSceneActivation false, progress stops at 0.9, so this loop ends there rather
        // than at 1.
        while (aync.progress < 0.9f)
        {
            t += Time.unscaledDeltaTime;
            yield return new WaitForEndOfFrame();
        }

        // t counts only the polling time, not the first 1 s wait. With WaitTime 3 and 1.2 s of
        // loading it waits 1.8 s more; with 4 s of loading Mathf.Max clamps the wait to 0.
        yield return new WaitForSeconds(Mathf.Max(WaitTime - t, 0f));

        if (IsUse_EffectEye && Effect_Eye && Effect_Eye.gameObject.activeSelf)
        {
            Effect_Eye.Eye_Close(LoadScene, 1f);
        }
        else
        {
            LoadScene();
        }
    }

    /// <summary>
    /// 로드 씬
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadScene()
    {
        // Depends on LoadingCor having assigned aync, which happens only when CurScene was
        // non-empty at start.
        aync.allowSceneActivation = true;
        OBRORIO_SceneManager.CurScene = string.Empty;
        OBRORIO_SceneManager.IsLoadFinish = true;
    }

    #endregion
}
