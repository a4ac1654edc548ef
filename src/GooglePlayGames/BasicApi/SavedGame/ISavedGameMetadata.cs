/*
 * Read-only saved game details: open state, filename, description, cover image URL, playtime, last
 * modification time.
 */
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
		bool IsOpen
		{
			get;
		}

		string Filename
		{
			get;
		}

		string Description
		{
			get;
		}

		string CoverImageURL
		{
			get;
		}

		TimeSpan TotalTimePlayed
		{
			get;
		}

		DateTime LastModifiedTimestamp
		{
			get;
		}
	}
}
