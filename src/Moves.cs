/*
 * Holds move names as string constants, where each value is the exact text of a move. Code can
 * then name a move by constant instead of retyping the text.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member is const, so they are read as Moves.Tackle and need
/// no instance or scene object.
/// </summary>
public class Moves : MonoBehaviour {

	public const string Tackle="Tackle";
	public const string Bite="Bite";
	public const string Scratch="Scratch";
	/// <summary>
	/// The value differs from the identifier: it holds a space, "Low Kick", so any text compared
	/// with it must include the space.
	/// </summary>
	public const string LowKick="Low Kick";
	
	public const string KarateChop="Karate Chop";
	public const string Ember="Ember";
	public const string MetalClaw="Metal Claw";
	public const string WingAttack="Wing Attack";
	
	public const string Slash="Slash";
	public const string Attack="Attack"; 
	public const string Flamethrower="Flamethrower";
	public const string VineWhip="Vine Whip";
	
	public const string RazorLeaf="Razor Leaf";
	public const string Bubble="Bubble";
	public const string WaterGun="Water Gun";
	public const string RapidSpin="Rapid Spin";
	
	public const string SkullBash="Skull Bash";
	public const string HydroPump="Hydro Pump";
	public const string PoisonSting="Poison Sting";
	public const string Teleport="Teleport";
	
	/// <summary>
	/// The value is spelled "Solarbeam" with a lower-case b, unlike the identifier, and C# string
	/// equality is case-sensitive by default.
	/// </summary>
	public const string SolarBeam="Solarbeam";
	public const string RockThrow="Rock Throw";
	public const string Gust="Gust";
	public const string Slam="Slam";
	
	public const string Thunderbolt="Thunderbolt";
	public const string Pound="Pound";
	public const string AerialAce="Aerial Ace";
	public const string Rollout="Rollout";
	
	public const string BodySlam="Body Slam";
	public const string PoisonFang="Poison Fang";
	public const string Lick="Lick";
	public const string NightShade="Night Shade";
	
	public const string Headbutt="Headbutt";
	public const string BoneClub="Bone Club";
	public const string TakeDown="Take Down";
	public const string Confusion="Confusion";
	
	public const string Acid="Acid"; 
	public const string PoisonGas="Poison Gas"; 
	public const string Sludge="Sludge";
	public const string Absorb="Absorb";
	
	public const string ShockCharge="Shock Charge";
	public const string Swift="Swift";
}
