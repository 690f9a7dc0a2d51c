/*
 * Converts a dynamic sequence of avatar records into a typed list of avatar info, copying each
 * record's tag, fileName and effectType with explicit casts. Any exception is logged and turns
 * into a null result rather than a partial list.
 */
namespace XmdsServerEdgeJS
{
    /// <summary>
    /// 玩家相关的工具和方法
    /// </summary>
    public partial class XmdsPlayerUtil
    {
        /// <summary>
        /// 创建外观信息列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> createXmdsAvatarInfoList(dynamic input)
        {
            try
            {
                System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> retAvatarInfoList = new System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>();
                // Empty input yields an empty list; null or non-enumerable input throws and ends
                // up returning null.
                foreach (var avatar in input)
                {
                    // A missing or unconvertible field throws here, abandoning the whole list.
                    XmdsCommon.Plugin.XmdsAvatarInfo avatarInfo = new XmdsCommon.Plugin.XmdsAvatarInfo
                    {
                        PartTag = (XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar)avatar.tag,
                        FileName = (string)avatar.fileName,
                        EffectType = (byte)avatar.effectType
                    };
                    retAvatarInfoList.Add(avatarInfo);
                }
                return retAvatarInfoList;
            }
            catch (System.Exception e)
            {
                log.Error("createXmdsAvatarInfoList error: " + e.Message, e);
                // Callers must tell this null apart from an empty list.
                return null;
            }
        }
    }
}
