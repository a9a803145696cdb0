// A plain stand-in for the Skillz tournament service: no server; it keeps what it was asked.
// A match's settings ("isSkillz", "LevelCount", ...) come from the service; here the host sets them.
using System.Collections.Generic;

public static class Skillz
{
	public static int activitiesStarted;
	public static bool aborted;
	public static Dictionary<string, string> finalScore;

	public static void StartSkillzActivity() { activitiesStarted++; }
	public static void AbortGame(bool notify) { aborted = true; }
	public static void ReportFinalScore(Dictionary<string, string> score) { finalScore = score; }
}
