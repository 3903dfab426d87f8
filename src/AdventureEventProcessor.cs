/*
 * Carries an event bonus message, empty by default, and adds no processing.
 */
using Shared;
using UnityEngine;

public class AdventureEventProcessor : AdventureProcessor
{
    public string EventBonusMessage = string.Empty;
}
