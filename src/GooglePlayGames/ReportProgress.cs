/*
 * Delegate shape for reporting a double progress value against an id, with a bool callback for the
 * outcome.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
