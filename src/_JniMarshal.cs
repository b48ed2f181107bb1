/*
 * JNI marshal delegate types that the binding generator emits next to the DeviceServiceStub and SDK
 * bindings: _JniMarshal_<arguments>_<result>, one letter per JNI type (P/L pointer, I int, Z boolean,
 * J long, D double, V void). The n_ callbacks are handed to the runtime as these delegates.
 */
using System;

/// <summary>
/// The two leading P arguments in every delegate here are the JNI environment pointer and the Java
/// object or class the method was called on, which JNI passes first to each native method.
/// </summary>
internal delegate IntPtr _JniMarshal_PPDI_L (IntPtr p0, IntPtr p1, double p2, int p3);
internal delegate IntPtr _JniMarshal_PPD_L (IntPtr p0, IntPtr p1, double p2);
internal delegate void _JniMarshal_PPI_V (IntPtr p0, IntPtr p1, int p2);
/// <summary>
/// PPLIILL_L spells the seven parameters in order (pointer, pointer, pointer, int, int, pointer,
/// pointer), then an IntPtr result.
/// </summary>
internal delegate IntPtr _JniMarshal_PPLIILL_L (IntPtr p0, IntPtr p1, IntPtr p2, int p3, int p4, IntPtr p5, IntPtr p6);
internal delegate bool _JniMarshal_PPLIIL_Z (IntPtr p0, IntPtr p1, IntPtr p2, int p3, int p4, IntPtr p5);
internal delegate bool _JniMarshal_PPLII_Z (IntPtr p0, IntPtr p1, IntPtr p2, int p3, int p4);
internal delegate IntPtr _JniMarshal_PPLJL_L (IntPtr p0, IntPtr p1, IntPtr p2, long p3, IntPtr p4);
internal delegate IntPtr _JniMarshal_PPLJ_L (IntPtr p0, IntPtr p1, IntPtr p2, long p3);
internal delegate IntPtr _JniMarshal_PPLLIIL_L (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, int p4, int p5, IntPtr p6);
internal delegate IntPtr _JniMarshal_PPLLII_L (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, int p4, int p5);
internal delegate void _JniMarshal_PPLLIL_V (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, int p4, IntPtr p5);
internal delegate void _JniMarshal_PPLLL_V (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
internal delegate IntPtr _JniMarshal_PPLL_L (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate void _JniMarshal_PPLL_V (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate bool _JniMarshal_PPLL_Z (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate void _JniMarshal_PPLZ_V (IntPtr p0, IntPtr p1, IntPtr p2, bool p3);
internal delegate double _JniMarshal_PPL_D (IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate void _JniMarshal_PPL_V (IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate bool _JniMarshal_PPL_Z (IntPtr p0, IntPtr p1, IntPtr p2);
/// <summary>
/// Each Z letter is one bool parameter, so PPZZZZ_V takes four bools after the leading pointers and
/// returns nothing.
/// </summary>
internal delegate void _JniMarshal_PPZZZZ_V (IntPtr p0, IntPtr p1, bool p2, bool p3, bool p4, bool p5);
internal delegate void _JniMarshal_PPZZ_V (IntPtr p0, IntPtr p1, bool p2, bool p3);
internal delegate void _JniMarshal_PPZ_V (IntPtr p0, IntPtr p1, bool p2);
internal delegate int _JniMarshal_PP_I (IntPtr p0, IntPtr p1);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr p0, IntPtr p1);
internal delegate void _JniMarshal_PP_V (IntPtr p0, IntPtr p1);
internal delegate bool _JniMarshal_PP_Z (IntPtr p0, IntPtr p1);
