/*
 * Holds tag name constants for GameObject.FindGameObjectsWithTag. Each value must match a tag
 * defined in the Unity project.
 */
using UnityEngine;

public class Tag {
    public const string VerticalLayOut = "VerticalLayOut";
    public const string PropertyScrollText = "PropertyScrollText";
    public const string ChatImage = "ChatImage";
    public const string Mother = "Mother";
    public const string Publisher = "Publisher";
    public const string Renter = "Renter";
    public const string Cat = "Cat";
    public const string Caution = "Caution";
    public const string ASong = "ASong";
    public const string Passerby = "Passerby";
    public const string AMei = "AMei";
    public const string Na = "Na";
    public const string DaSao = "DaSao";
}
