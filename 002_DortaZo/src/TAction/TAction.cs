/*
 * Two enums, one for action categories and one for step results.
 */
namespace TAction {
	public enum TActionCategory {
		NORMAL, BEGINFORK, ENDFORK
	}
	/// <summary>
	/// Counting from 1 gives FINISHED 2, BLOCK 3 and RESET 4.
	/// </summary>
	public enum TActionResult { CONTINUE = 1, FINISHED, BLOCK, RESET }
}
