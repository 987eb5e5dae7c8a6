/*
 * Lists four delivery mission kinds as enum values.
 */
using UnityEngine;

public enum MissionName
{
    Delivery_drug,
    Delivery_bottle,
    Delivery_bills,
    Delivery_body
}
