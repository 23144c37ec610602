/*
 * Holds the credits data in four public lists. Each Add method appends its argument and returns
 * it, so callers can keep setting it up.
 */
using System;
using System.Collections.Generic;

namespace SeltaVel.Ui.Examples.Credits
{
	public class Credits
	{
		public List<Team> Team = new List<Team>();

		public List<Community> Community = new List<Community>();

		public List<Attribution> Attributions = new List<Attribution>();

		public List<Backer> Backers = new List<Backer>();

		public Team AddTeam(Team team)
		{
			Team.Add(team);

			return team;
		}

		public Person AddCommunity(Community community)
		{
			Community.Add(community);

			return community;
		}

		public Attribution AddAttribution(Attribution attribution)
		{
			Attributions.Add(attribution);

			return attribution;
		}


		public void Sort()
		{
			// Negating the comparison sorts backers by amount, highest first (5, 20, 10 becomes
			// 20, 10, 5). AddBacker does not sort, so call Sort after adding backers.
			Backers.Sort((x, y) => -x.Amount.CompareTo(y.Amount));
		}

		public Backer AddBacker(Backer backer)
		{
			Backers.Add(backer);

			return backer;
		}
	}
}
