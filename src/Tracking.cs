/*
 * Gives fixed tracking answers (tracking allowed, no advertising tracking), and its request
 * methods do nothing. It compares dotted version strings piece by piece as integers and returns at
 * the first piece that differs.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public class Tracking
{
    public delegate void ReqCallback();
    private static Coroutine coDelay = null;

    public static void RequestAuthorizationAppTrackingTransparency(ReqCallback callback)
    {
    }

    public static bool isTrackingAllow()
    {
        return true;
    }

    public static void TryRequestTracking()
    {
    }

    private static void ATTCallback()
    {
    }

    public static bool TryIsAdvertisingTracking()
    {
        return false;
    }

    #region 버전체크
    static public VersionComparisonResult CompareVersions(string versionA, string versionB)
    {
        // 버전 문자열을 숫자만 추출하는 형태로 변경
        string[] pieceA = versionA.Split('.');
        string[] pieceB = versionB.Split('.');


        // 소수 비교 및 문자열 비교의 경우 해당 부분을 숫자만 추출하여 비교하는 방식으로 변경 
        int maxIndexA = pieceA.Length - 1;
        int maxIndexB = pieceB.Length - 1;
        int maxPieceIndex = maxIndexA;
        if (maxIndexB > maxPieceIndex)
            maxPieceIndex = maxIndexB;

        for (int i = 0; i <= maxPieceIndex; ++i)
        {
            int piece;
            if (i < pieceA.Length)
                piece = int.Parse(Regex.Replace(pieceA[i], @"[^0-9]", ""));
            else
                piece = 0;
            if (i < pieceB.Length)
                piece = piece.CompareTo(int.Parse(Regex.Replace(pieceB[i], @"[^0-9]", "")));
            
            // 비교 결과
            if (piece > 0)
                return VersionComparisonResult.Greater;
            if (piece < 0)
                return VersionComparisonResult.Lesser;
        }

        return VersionComparisonResult.Equal;
    }

    #endregion
}
