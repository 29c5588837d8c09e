/// <summary>
/// Values of a play that are reset when leaving the game scene; the scripts name none yet.
/// </summary>
public class BranchPairSetup {
	public static void ResetAllValue() {
	}
}
