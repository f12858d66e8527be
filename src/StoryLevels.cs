/*
 * Static store of levels grouped into inner lists, plus a page size.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class StoryLevels
{
    public static List<List<Level>> sagas;
    public static int pageSize;
}
