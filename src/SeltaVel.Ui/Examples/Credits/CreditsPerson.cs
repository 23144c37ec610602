/*
 * Plain data for credits entries. A Person has a name, a description and a list of Links, and a
 * Team adds a country, a job and a current flag. Only the Links list can change after
 * construction.
 */
using System.Collections.Generic;

namespace SeltaVel.Ui.Examples.Credits
{
    /// <summary>
    /// Pairs a description with a url string, with no checking of either.
    /// </summary>
    public class Link
    {
        public string Description;

        public string Url;

        public Link(string description, string url)
        {
            Description = description;
            Url         = url;
        }
    }

    public class Person
    {
        public string Name
        {
            get;
        }

        public string Description
        {
            get;
        }

        /// <summary>
        /// Starts empty and is filled by callers adding entries directly.
        /// </summary>
        public List<Link> Links = new List<Link>();

        public Person(string name, string description)
        {
            Name        = name;
            Description = description;
        }
    }

    public class Team : Person
    {
        public string Country
        {
            get;
        }

        public string Job
        {
            get;
        }

        public bool Current
        {
            get;
        }

        /// <summary>
        /// Passes name and description to the Person constructor and stores the remaining values as
        /// given.
        /// </summary>
        public Team(string name, string country, string job, bool current, string description) : base(name, description)
        {
            Country = country;
            Job     = job;
            Current = current;
        }
    }
}
