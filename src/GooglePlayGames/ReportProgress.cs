/*
 * Reports a double progress for an id; a bool callback receives the result.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
