/*
 * Quest list order: recently updated first (0) or ending soon first (1).
 */
using UnityEngine;

public enum GP_QuestSortOrder : int {

	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1,
	
}
