/*
 * Call feeds a function its own result callCount times; zero or less returns arg unchanged.
 */
using System;

namespace GenericUtilsNet {
    public static class Extensions {
        public static T Call<T>(this Func<T, T> method, T arg, int callCount) {
            for(int i = 0; i < callCount; ++i) {
                arg = method(arg);
            }

            return arg;
        }
    }
}
