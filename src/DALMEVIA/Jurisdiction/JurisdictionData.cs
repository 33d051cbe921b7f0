using UnityEngine;

namespace DALMEVIA.Jurisdiction
{
    /// <summary>
    /// 权限数据类
    /// </summary>
    public class JurisdictionData
    {
        /// <summary>
        /// 学生状态
        /// </summary>
        public static TypeData XueShengZhuangTai = TypeData.GetTypeData(1);
        /// <summary>
        /// 黑屏
        /// </summary>
        public static TypeData HeiPing = TypeData.GetTypeData(2);
        /// <summary>
        /// 下课
        /// </summary>
        public static TypeData XiaKe = TypeData.GetTypeData(3);
        /// <summary>
        /// 监控
        /// </summary>
        public static TypeData JianKong = TypeData.GetTypeData(4);
        /// <summary>
        /// 截图
        /// </summary>
        public static TypeData JieTu = TypeData.GetTypeData(5);
        /// <summary>
        /// 课堂记录
        /// </summary>
        public static TypeData KeTangJiLu = TypeData.GetTypeData(6);
        /// <summary>
        /// 加载课程
        /// </summary>
        public static TypeData JiaZaiKeCheng = TypeData.GetTypeData(7);
        /// <summary>
        /// 课程筛选
        /// </summary>
        public static TypeData KeChengShaiXuan = TypeData.GetTypeData(8);
        /// <summary>
        /// 课程授课
        /// </summary>
        public static TypeData KeChengShouSuo = TypeData.GetTypeData(9);
        /// <summary>
        /// 大数据传输
        /// </summary>
        public static TypeData DaShuJuChuanShu = TypeData.GetTypeData(10);
        /// <summary>
        /// 数据统计
        /// </summary>
        public static TypeData ShuJuTongJi = TypeData.GetTypeData(11);
        /// <summary>
        /// 云端课程管理
        /// </summary>
        public static TypeData YunDuanKeChengGuanLi = TypeData.GetTypeData(12);
        /// <summary>
        /// 本地教室管理
        /// </summary>
        public static TypeData BenDiKeChengGuanLi = TypeData.GetTypeData(13);
        /// <summary>
        /// 学生端教室管理
        /// </summary>
        public static TypeData XueShengDuanKeChengGuanLi = TypeData.GetTypeData(14);
        /// <summary>
        /// 设备管理
        /// </summary>
        public static TypeData SheBeiGuanLi = TypeData.GetTypeData(15);
        /// <summary>
        /// 控制学生端管机
        /// </summary>
        public static TypeData KongZhiXueShengDuanGuanJi = TypeData.GetTypeData(16);
        /// <summary>
        /// 教师版版本更新
        /// </summary>
        public static TypeData JiaoShiBanBanBenGengXin = TypeData.GetTypeData(17);
        /// <summary>
        /// 课程多人服务端控制
        /// </summary>
        public static TypeData KeChengDuanDuoRenJiaoHu = TypeData.GetTypeData(19);
        /// <summary>
        /// 课程客户端人机交互
        /// </summary>
        public static TypeData KeHuDuanRenJiJiaoHu = TypeData.GetTypeData(18);
        /// <summary>
        /// 位置追踪
        /// </summary>
        public static TypeData WeiZhiGenZong = TypeData.GetTypeData(20);
    }
}
