/*
 * Lists ad-removal levels; ADC equals Inter, so both have value one.
 */
using UnityEngine;

public enum RemoveADType
{
    None,
    Inter,
    Plus,
    ADC = Inter,
}
