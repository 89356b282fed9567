/* Stand-in for the Windows library uxtheme.dll under Mono (Linux has no such library).
 * Its one caller, 005 FixedTabControl, calls SetWindowTheme(hWnd, "", "") on every handle
 * creation to turn the visual style of its tab control off. Mono draws its controls itself and
 * applies no Windows visual styles, so the window already is in the plain style asked for: the
 * call succeeds (S_OK) for any window. Build: gcc -shared -fPIC -o libuxtheme.so uxtheme.c */
#include <stdint.h>

typedef int32_t HRESULT;
#define S_OK 0

HRESULT SetWindowTheme(void *hwnd, const uint16_t *pszSubAppName, const uint16_t *pszSubIdList)
{
    (void)hwnd;
    (void)pszSubAppName;
    (void)pszSubIdList;
    return S_OK;
}
