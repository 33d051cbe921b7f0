using System.Collections;
using UnityEngine;

public partial class WebGL_Mgr
{
    /// <summary>
    /// Runs once the key check has passed (or in local testing): with the download screen up,
    /// Discovery mode fetches the saved lab record (the SyModel that Ct_UploadLabData posts) from
    /// config.url_Download and hands its data to the Evt_LoadLabData listeners through SyData; then
    /// the lab font and room named by the configuration are applied and the scene is entered.
    /// </summary>
    private IEnumerator Ct_HttpDownload()
    {
        Log("开始下载");
        UI_StartDownloading();

        if (labModel == LabModel.Discovery)
        {
            var url = $"{config.url_Download}?sy_ID={syID.syID}&user_ID={syID.userID}";
            var ret_Download = string.Empty;
            yield return StartCoroutine(httpTool.GetWebData(url, token, (s) => ret_Download = s));
            UI_Download_ShowProgress(1);

            var ret = string.IsNullOrEmpty(ret_Download) ? null : JsonUtility.FromJson<GarveTec.RetMes<GarveTec.SyModel>>(ret_Download);
            if (ret == null)
            {
                LogError("下载失败：" + ret_Download);
                UI_ShowMessage("网络错误！");
                yield break;
            }

            // A lab that was never saved has no record yet; it starts empty.
            if (ret.msg == "success" && ret.data != null)
            {
                SyData = ret.data.syDataBytes;
                Log("实验数据下载完成");
                if (Evt_LoadLabData != null)
                    Evt_LoadLabData();
            }
            else
                Log("没有实验数据：" + ret.code);
        }
        else
            UI_Download_ShowProgress(1);

        if (config != null && !string.IsNullOrEmpty(config.font_Lab))
            font_Lab = Resources.Load<Font>(config.font_Lab);
        if (font_Lab == null)
            font_Lab = font_Default;
        ChangeFont_ListObjs();
        if (config_Subject != null && !string.IsNullOrEmpty(config_Subject.name_Labroom))
            go_Labroom = GameObject.Find(config_Subject.name_Labroom);

        EnterScene();
    }
}
