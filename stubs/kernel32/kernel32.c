/* Stand-in for Windows' kernel32: the one call the add-in makes, GetUserDefaultLCID.
   The user's locale and its LCID come from ICU. */
#include <unicode/uloc.h>

int GetUserDefaultLCID(void)
{
    return (int)uloc_getLCID(uloc_getDefault());
}
