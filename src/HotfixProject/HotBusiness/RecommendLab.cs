/*
 * Holds one static list of recommended lab items, which stays null until something assigns it.
 */
using System.Collections.Generic;

namespace HotFixProject.HotBusiness
{
    public class RecommendLab
    {
		public static List<LabItem> RecommendLabs;
	}
}
