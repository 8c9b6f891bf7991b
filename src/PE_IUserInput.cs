/*
 * Input a car reads: whether brake is held, a steering amount and a steering-press value.
 */
using UnityEngine;

public interface PE_IUserInput
{
    bool BrakeKey { get; }

    float CarSteer { get; }

    int CarSteerPressed { get; }
}
