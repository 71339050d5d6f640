/*
 * Declares option sets for animation or tween playback (trigger event, play direction, enable and
 * disable conditions) and, outside the namespace, a sound category enum.
 */
namespace AnimationOrTween
{
public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}

public enum Direction
{
	/// <summary>
	/// Reverse is -1 and Forward 1, leaving Toggle at 0; DisableCondition uses the same signs.
	/// </summary>
	Reverse = -1,
	Toggle,
	Forward,
}

public enum EnableCondition
{
	DoNothing,
	EnableThenPlay,
	IgnoreDisabledState,
}

public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable,
	DisableAfterForward,
}
}

// サウンドの種類
public enum enumSoundType
{
	NoType,
	BGM,	// BGM
	SE,	// 効果音
	VOICE,	// ボイス
}
