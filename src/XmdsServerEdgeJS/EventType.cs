namespace XmdsServerEdgeJS
{
    /// <summary>
    /// 产生事件的类型
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Values are explicit numbers; renumbering changes what the scripting layer receives.
        /// </summary>
        playerSended = 0,//玩家发送
        areaEvent = 1,//房间事件
        playerEvent = 2,//玩家事件
        taskEvent = 3,//任务事件
    }
}
