/*
 * Builds a unit base info by reading each field from a dynamic input and casting it to the
 * member's type; the casts bind at runtime, so a member of an unconvertible type throws there.
 */
using CommonAI.Data;
using XmdsCommon.Plugin;

namespace XmdsServerEdgeJS{
	public partial class XmdsPlayerUtil{
		

		public  XmdsUnitBaseInfo createXmdsUnitBaseInfo(dynamic input)
		{
			XmdsUnitBaseInfo xmdsUnitBaseInfo = new XmdsUnitBaseInfo();
			xmdsUnitBaseInfo.name = (string)input.name;
			xmdsUnitBaseInfo.force = (int)input.force;
			xmdsUnitBaseInfo.alliesForce = (int)input.alliesForce;
			xmdsUnitBaseInfo.GuildID = (string)input.guildId;
			xmdsUnitBaseInfo.GuildName = (string)input.guildName;
			xmdsUnitBaseInfo.ProType = (XmdsUnitPro)input.pro;
			xmdsUnitBaseInfo.ServerID = (int)input.serverId;
			xmdsUnitBaseInfo.TitleID = (int)input.titleId;
			xmdsUnitBaseInfo.UnitLv = (int)input.level;
			xmdsUnitBaseInfo.VIPLv = (int)input.vip;
			xmdsUnitBaseInfo.StateLv = (byte)input.upLevel;
			// The int is narrowed to a byte before becoming the enum, so only its low eight bits
			// count; for example, 257 yields 1.
			xmdsUnitBaseInfo.SPState = (XmdsConstConfig.SpecialState)(byte)(int)input.beReward;
			xmdsUnitBaseInfo.logicServerId = (int)input.logicServerId;
			xmdsUnitBaseInfo.sex = (byte)input.sex;
			xmdsUnitBaseInfo.uuid = (string)input.uuid;
			// Dividing by the float 10000f keeps the fraction, so 2500 gives 0.25.
			xmdsUnitBaseInfo.potionAddition = (int)input.potionAddition / 10000f;
			return xmdsUnitBaseInfo;
		}
	}


}
