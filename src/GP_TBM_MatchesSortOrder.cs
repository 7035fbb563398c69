/*
 * Turn-based match list order: most recent first (0) or social aggregation (1).
 */
using UnityEngine;

public enum GP_TBM_MatchesSortOrder : int {

	SORT_ORDER_MOST_RECENT_FIRST = 0,
	SORT_ORDER_SOCIAL_AGGREGATION = 1,
}
