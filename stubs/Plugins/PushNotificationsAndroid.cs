// Stand-in for the push notification service's component: the class only.
using UnityEngine;

public class PushNotificationsAndroid : MonoBehaviour
{
}
