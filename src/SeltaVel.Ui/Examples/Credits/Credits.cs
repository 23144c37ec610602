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

		public Team AddTeam(Team t)
		{
			Team.Add(t);

			return t;
		}

		public Person AddCommunity(Community p)
		{
			Community.Add(p);

			return p;
		}

		public Attribution AddAttribution(Attribution a)
		{
			Attributions.Add(a);

			return a;
		}


		public void Sort()
		{
			Backers.Sort((x, y) => -x.Amount.CompareTo(y.Amount));
		}

		public Backer AddBacker(Backer b)
		{
			Backers.Add(b);

			return b;
		}
	}
}
