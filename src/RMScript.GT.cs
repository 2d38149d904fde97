// The GT tier: the player's level picks one of five tiers, which sets the quest variable
// _gtPlayerTier and gaia's nugget stats.
using System;

public partial class RMScript
{
	readonly string _gtNuggetUnit = "Nugget";
	private int _gtTier;

	private void UtilsGT_PreInit()
	{
		int level = int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()));
		level = Math.Max(_gtStartingPlayerLevel, Math.Min(_gtMaxPlayerLevel, level));
		_gtTier = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
	}

	private void UtilsGT_Init()
	{
		TriggerEffect_QuestVarSet(_gtPlayerTier, _gtTier);
		TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.HitPoints, _gtNuggetHp[_gtTier]);
		TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.MeleeDPS, _gtNuggetMeleeDps[_gtTier]);
		TriggerEffect_ModifyProtounit(0, _gtNuggetUnit, ModifyProtoUnitFields.RangedDPS, _gtNuggetRangedDps[_gtTier]);
	}
}
