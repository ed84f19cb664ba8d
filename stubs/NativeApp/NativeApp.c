/* Stand-in for the iOS app's native functions that SDK binds with [DllImport("__Internal")]:
   each prints "native: _name(arg)" and keeps the call, which native_last returns for a test. */
#include <stdio.h>

static char last[1024];

static void keep(const char *name, const char *arg)
{
    snprintf(last, sizeof last, "%s(%s)", name, arg ? arg : "");
    printf("native: %s\n", last);
    fflush(stdout);
}

const char *native_last(void) { return last; }

#define NONE(n) void n(void) { keep(#n, ""); }
#define ONE(n) void n(const char *s) { keep(#n, s); }

NONE(_shiping) NONE(_zhaopian) NONE(_DanMu) NONE(_xiangce) NONE(_yinyue) NONE(_fanhui)
ONE(_shaixuan) NONE(_liebiao) NONE(_OpenDanMu) NONE(_CloseDanMu)
ONE(_FaSongId) ONE(_FaSongImage) ONE(_FaSongText) ONE(_FaSongType)
NONE(_OpenXiangxi) NONE(_PeopleLieBiao) NONE(_LoadOver) NONE(_ReadOne) ONE(_AllCount)
ONE(_PeoplePassd) ONE(_UserImageOn) ONE(_moodIDUp) NONE(_BiaoQianBack) NONE(_PeopleBack)
NONE(_XiaoShiZhenDong) NONE(_OnePeoplePassd) NONE(_OneBiaoQinPassd) NONE(_peopleDown)
ONE(_UserName) ONE(_LongUpIos)
