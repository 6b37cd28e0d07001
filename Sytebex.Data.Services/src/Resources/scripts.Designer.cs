namespace Sytebex.Data.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class scripts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal scripts() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sytebex.Data.Resources.scripts", typeof(scripts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string script_1d0_1d1 {
            get {
                return ResourceManager.GetString("script_1d0_1d1", resourceCulture);
            }
        }

        internal static string script_1d1_1d2 {
            get {
                return ResourceManager.GetString("script_1d1_1d2", resourceCulture);
            }
        }

        internal static string script_1d10_1d11 {
            get {
                return ResourceManager.GetString("script_1d10_1d11", resourceCulture);
            }
        }

        internal static string script_1d11_1d12 {
            get {
                return ResourceManager.GetString("script_1d11_1d12", resourceCulture);
            }
        }

        internal static string script_1d12_1d13 {
            get {
                return ResourceManager.GetString("script_1d12_1d13", resourceCulture);
            }
        }

        internal static string script_1d13_1d14 {
            get {
                return ResourceManager.GetString("script_1d13_1d14", resourceCulture);
            }
        }

        internal static string script_1d14_1d15 {
            get {
                return ResourceManager.GetString("script_1d14_1d15", resourceCulture);
            }
        }

        internal static string script_1d15_1d16 {
            get {
                return ResourceManager.GetString("script_1d15_1d16", resourceCulture);
            }
        }

        internal static string script_1d16_1d17 {
            get {
                return ResourceManager.GetString("script_1d16_1d17", resourceCulture);
            }
        }

        internal static string script_1d17_1d18 {
            get {
                return ResourceManager.GetString("script_1d17_1d18", resourceCulture);
            }
        }

        internal static string script_1d18_1d19 {
            get {
                return ResourceManager.GetString("script_1d18_1d19", resourceCulture);
            }
        }

        internal static string script_1d19_1d20 {
            get {
                return ResourceManager.GetString("script_1d19_1d20", resourceCulture);
            }
        }

        internal static string script_1d2_1d3 {
            get {
                return ResourceManager.GetString("script_1d2_1d3", resourceCulture);
            }
        }

        internal static string script_1d20_1d21 {
            get {
                return ResourceManager.GetString("script_1d20_1d21", resourceCulture);
            }
        }

        internal static string script_1d21_1d22 {
            get {
                return ResourceManager.GetString("script_1d21_1d22", resourceCulture);
            }
        }

        internal static string script_1d22_1d23 {
            get {
                return ResourceManager.GetString("script_1d22_1d23", resourceCulture);
            }
        }

        internal static string script_1d23_1d24 {
            get {
                return ResourceManager.GetString("script_1d23_1d24", resourceCulture);
            }
        }

        internal static string script_1d24_1d25 {
            get {
                return ResourceManager.GetString("script_1d24_1d25", resourceCulture);
            }
        }

        internal static string script_1d25_1d26 {
            get {
                return ResourceManager.GetString("script_1d25_1d26", resourceCulture);
            }
        }

        internal static string script_1d26_1d27 {
            get {
                return ResourceManager.GetString("script_1d26_1d27", resourceCulture);
            }
        }

        internal static string script_1d27_1d28 {
            get {
                return ResourceManager.GetString("script_1d27_1d28", resourceCulture);
            }
        }

        internal static string script_1d28_1d29 {
            get {
                return ResourceManager.GetString("script_1d28_1d29", resourceCulture);
            }
        }

        internal static string script_1d29_1d30 {
            get {
                return ResourceManager.GetString("script_1d29_1d30", resourceCulture);
            }
        }

        internal static string script_1d3_1d4 {
            get {
                return ResourceManager.GetString("script_1d3_1d4", resourceCulture);
            }
        }

        internal static string script_1d30_1d31 {
            get {
                return ResourceManager.GetString("script_1d30_1d31", resourceCulture);
            }
        }

        internal static string script_1d31_1d32 {
            get {
                return ResourceManager.GetString("script_1d31_1d32", resourceCulture);
            }
        }

        internal static string script_1d32_1d33 {
            get {
                return ResourceManager.GetString("script_1d32_1d33", resourceCulture);
            }
        }

        internal static string script_1d33_1d34 {
            get {
                return ResourceManager.GetString("script_1d33_1d34", resourceCulture);
            }
        }

        internal static string script_1d34_1d35 {
            get {
                return ResourceManager.GetString("script_1d34_1d35", resourceCulture);
            }
        }

        internal static string script_1d35_1d36 {
            get {
                return ResourceManager.GetString("script_1d35_1d36", resourceCulture);
            }
        }

        internal static string script_1d36_1d37 {
            get {
                return ResourceManager.GetString("script_1d36_1d37", resourceCulture);
            }
        }

        internal static string script_1d37_1d38 {
            get {
                return ResourceManager.GetString("script_1d37_1d38", resourceCulture);
            }
        }

        internal static string script_1d38_1d39 {
            get {
                return ResourceManager.GetString("script_1d38_1d39", resourceCulture);
            }
        }

        internal static string script_1d39_1d40 {
            get {
                return ResourceManager.GetString("script_1d39_1d40", resourceCulture);
            }
        }

        internal static string script_1d4_1d5 {
            get {
                return ResourceManager.GetString("script_1d4_1d5", resourceCulture);
            }
        }

        internal static string script_1d40_1d41 {
            get {
                return ResourceManager.GetString("script_1d40_1d41", resourceCulture);
            }
        }

        internal static string script_1d41_1d42 {
            get {
                return ResourceManager.GetString("script_1d41_1d42", resourceCulture);
            }
        }

        internal static string script_1d42_1d43 {
            get {
                return ResourceManager.GetString("script_1d42_1d43", resourceCulture);
            }
        }

        internal static string script_1d43_1d44 {
            get {
                return ResourceManager.GetString("script_1d43_1d44", resourceCulture);
            }
        }

        internal static string script_1d44_1d45 {
            get {
                return ResourceManager.GetString("script_1d44_1d45", resourceCulture);
            }
        }

        internal static string script_1d45_1d46 {
            get {
                return ResourceManager.GetString("script_1d45_1d46", resourceCulture);
            }
        }

        internal static string script_1d46_1d47 {
            get {
                return ResourceManager.GetString("script_1d46_1d47", resourceCulture);
            }
        }

        internal static string script_1d47_1d48 {
            get {
                return ResourceManager.GetString("script_1d47_1d48", resourceCulture);
            }
        }

        internal static string script_1d48_1d49 {
            get {
                return ResourceManager.GetString("script_1d48_1d49", resourceCulture);
            }
        }

        internal static string script_1d49_1d50 {
            get {
                return ResourceManager.GetString("script_1d49_1d50", resourceCulture);
            }
        }

        internal static string script_1d5_1d6 {
            get {
                return ResourceManager.GetString("script_1d5_1d6", resourceCulture);
            }
        }

        internal static string script_1d50_1d51 {
            get {
                return ResourceManager.GetString("script_1d50_1d51", resourceCulture);
            }
        }

        internal static string script_1d51_1d52 {
            get {
                return ResourceManager.GetString("script_1d51_1d52", resourceCulture);
            }
        }

        internal static string script_1d52_1d53 {
            get {
                return ResourceManager.GetString("script_1d52_1d53", resourceCulture);
            }
        }

        internal static string script_1d53_1d54 {
            get {
                return ResourceManager.GetString("script_1d53_1d54", resourceCulture);
            }
        }

        internal static string script_1d54_1d55 {
            get {
                return ResourceManager.GetString("script_1d54_1d55", resourceCulture);
            }
        }

        internal static string script_1d55_1d56 {
            get {
                return ResourceManager.GetString("script_1d55_1d56", resourceCulture);
            }
        }

        internal static string script_1d56_1d57 {
            get {
                return ResourceManager.GetString("script_1d56_1d57", resourceCulture);
            }
        }

        internal static string script_1d57_1d58 {
            get {
                return ResourceManager.GetString("script_1d57_1d58", resourceCulture);
            }
        }

        internal static string script_1d58_1d59 {
            get {
                return ResourceManager.GetString("script_1d58_1d59", resourceCulture);
            }
        }

        internal static string script_1d59_1d60 {
            get {
                return ResourceManager.GetString("script_1d59_1d60", resourceCulture);
            }
        }

        internal static string script_1d6_1d7 {
            get {
                return ResourceManager.GetString("script_1d6_1d7", resourceCulture);
            }
        }

        internal static string script_1d60_1d61 {
            get {
                return ResourceManager.GetString("script_1d60_1d61", resourceCulture);
            }
        }

        internal static string script_1d61_1d62 {
            get {
                return ResourceManager.GetString("script_1d61_1d62", resourceCulture);
            }
        }

        internal static string script_1d62_1d63 {
            get {
                return ResourceManager.GetString("script_1d62_1d63", resourceCulture);
            }
        }

        internal static string script_1d63_1d64 {
            get {
                return ResourceManager.GetString("script_1d63_1d64", resourceCulture);
            }
        }

        internal static string script_1d64_1d65 {
            get {
                return ResourceManager.GetString("script_1d64_1d65", resourceCulture);
            }
        }

        internal static string script_1d65_1d66 {
            get {
                return ResourceManager.GetString("script_1d65_1d66", resourceCulture);
            }
        }

        internal static string script_1d66_1d67 {
            get {
                return ResourceManager.GetString("script_1d66_1d67", resourceCulture);
            }
        }

        internal static string script_1d67_1d68 {
            get {
                return ResourceManager.GetString("script_1d67_1d68", resourceCulture);
            }
        }

        internal static string script_1d68_1d69 {
            get {
                return ResourceManager.GetString("script_1d68_1d69", resourceCulture);
            }
        }

        internal static string script_1d69_1d70 {
            get {
                return ResourceManager.GetString("script_1d69_1d70", resourceCulture);
            }
        }

        internal static string script_1d7_1d8 {
            get {
                return ResourceManager.GetString("script_1d7_1d8", resourceCulture);
            }
        }

        internal static string script_1d70_1d71 {
            get {
                return ResourceManager.GetString("script_1d70_1d71", resourceCulture);
            }
        }

        internal static string script_1d71_1d72 {
            get {
                return ResourceManager.GetString("script_1d71_1d72", resourceCulture);
            }
        }

        internal static string script_1d72_1d73 {
            get {
                return ResourceManager.GetString("script_1d72_1d73", resourceCulture);
            }
        }

        internal static string script_1d73_1d74 {
            get {
                return ResourceManager.GetString("script_1d73_1d74", resourceCulture);
            }
        }

        internal static string script_1d74_1d75 {
            get {
                return ResourceManager.GetString("script_1d74_1d75", resourceCulture);
            }
        }

        internal static string script_1d75_1d76 {
            get {
                return ResourceManager.GetString("script_1d75_1d76", resourceCulture);
            }
        }

        internal static string script_1d76_1d77 {
            get {
                return ResourceManager.GetString("script_1d76_1d77", resourceCulture);
            }
        }

        internal static string script_1d77_2d0 {
            get {
                return ResourceManager.GetString("script_1d77_2d0", resourceCulture);
            }
        }

        internal static string script_1d8_1d9 {
            get {
                return ResourceManager.GetString("script_1d8_1d9", resourceCulture);
            }
        }

        internal static string script_1d9_1d10 {
            get {
                return ResourceManager.GetString("script_1d9_1d10", resourceCulture);
            }
        }

        internal static string script_2d0_2d1 {
            get {
                return ResourceManager.GetString("script_2d0_2d1", resourceCulture);
            }
        }

        internal static string script_2d1_2d2 {
            get {
                return ResourceManager.GetString("script_2d1_2d2", resourceCulture);
            }
        }

        internal static string script_2d10_2d11 {
            get {
                return ResourceManager.GetString("script_2d10_2d11", resourceCulture);
            }
        }

        internal static string script_2d11_2d12 {
            get {
                return ResourceManager.GetString("script_2d11_2d12", resourceCulture);
            }
        }

        internal static string script_2d12_3d0 {
            get {
                return ResourceManager.GetString("script_2d12_3d0", resourceCulture);
            }
        }

        internal static string script_2d2_2d3 {
            get {
                return ResourceManager.GetString("script_2d2_2d3", resourceCulture);
            }
        }

        internal static string script_2d3_2d4 {
            get {
                return ResourceManager.GetString("script_2d3_2d4", resourceCulture);
            }
        }

        internal static string script_2d4_2d5 {
            get {
                return ResourceManager.GetString("script_2d4_2d5", resourceCulture);
            }
        }

        internal static string script_2d5_2d6 {
            get {
                return ResourceManager.GetString("script_2d5_2d6", resourceCulture);
            }
        }

        internal static string script_2d6_2d7 {
            get {
                return ResourceManager.GetString("script_2d6_2d7", resourceCulture);
            }
        }

        internal static string script_2d7_2d8 {
            get {
                return ResourceManager.GetString("script_2d7_2d8", resourceCulture);
            }
        }

        internal static string script_2d8_2d9 {
            get {
                return ResourceManager.GetString("script_2d8_2d9", resourceCulture);
            }
        }

        internal static string script_2d9_2d10 {
            get {
                return ResourceManager.GetString("script_2d9_2d10", resourceCulture);
            }
        }

        internal static string script_3d0_3d92 {
            get {
                return ResourceManager.GetString("script_3d0_3d92", resourceCulture);
            }
        }

        internal static string script_3d100_3d101 {
            get {
                return ResourceManager.GetString("script_3d100_3d101", resourceCulture);
            }
        }

        internal static string script_3d101_3d102 {
            get {
                return ResourceManager.GetString("script_3d101_3d102", resourceCulture);
            }
        }

        internal static string script_3d102_3d103 {
            get {
                return ResourceManager.GetString("script_3d102_3d103", resourceCulture);
            }
        }

        internal static string script_3d103_3d104 {
            get {
                return ResourceManager.GetString("script_3d103_3d104", resourceCulture);
            }
        }

        internal static string script_3d104_3d105 {
            get {
                return ResourceManager.GetString("script_3d104_3d105", resourceCulture);
            }
        }

        internal static string script_3d105_3d106 {
            get {
                return ResourceManager.GetString("script_3d105_3d106", resourceCulture);
            }
        }

        internal static string script_3d106_3d107 {
            get {
                return ResourceManager.GetString("script_3d106_3d107", resourceCulture);
            }
        }

        internal static string script_3d107_3d108 {
            get {
                return ResourceManager.GetString("script_3d107_3d108", resourceCulture);
            }
        }

        internal static string script_3d108_3d109 {
            get {
                return ResourceManager.GetString("script_3d108_3d109", resourceCulture);
            }
        }

        internal static string script_3d109_3d110 {
            get {
                return ResourceManager.GetString("script_3d109_3d110", resourceCulture);
            }
        }

        internal static string script_3d110_3d111 {
            get {
                return ResourceManager.GetString("script_3d110_3d111", resourceCulture);
            }
        }

        internal static string script_3d111_3d112 {
            get {
                return ResourceManager.GetString("script_3d111_3d112", resourceCulture);
            }
        }

        internal static string script_3d112_3d113 {
            get {
                return ResourceManager.GetString("script_3d112_3d113", resourceCulture);
            }
        }

        internal static string script_3d113_3d114 {
            get {
                return ResourceManager.GetString("script_3d113_3d114", resourceCulture);
            }
        }

        internal static string script_3d114_3d115 {
            get {
                return ResourceManager.GetString("script_3d114_3d115", resourceCulture);
            }
        }

        internal static string script_3d115_3d116 {
            get {
                return ResourceManager.GetString("script_3d115_3d116", resourceCulture);
            }
        }

        internal static string script_3d116_3d117 {
            get {
                return ResourceManager.GetString("script_3d116_3d117", resourceCulture);
            }
        }

        internal static string script_3d117_3d118 {
            get {
                return ResourceManager.GetString("script_3d117_3d118", resourceCulture);
            }
        }

        internal static string script_3d118_3d119 {
            get {
                return ResourceManager.GetString("script_3d118_3d119", resourceCulture);
            }
        }

        internal static string script_3d119_3d120 {
            get {
                return ResourceManager.GetString("script_3d119_3d120", resourceCulture);
            }
        }

        internal static string script_3d120_3d121 {
            get {
                return ResourceManager.GetString("script_3d120_3d121", resourceCulture);
            }
        }

        internal static string script_3d121_3d122 {
            get {
                return ResourceManager.GetString("script_3d121_3d122", resourceCulture);
            }
        }

        internal static string script_3d122_3d123 {
            get {
                return ResourceManager.GetString("script_3d122_3d123", resourceCulture);
            }
        }

        internal static string script_3d123_3d124 {
            get {
                return ResourceManager.GetString("script_3d123_3d124", resourceCulture);
            }
        }

        internal static string script_3d124_3d125 {
            get {
                return ResourceManager.GetString("script_3d124_3d125", resourceCulture);
            }
        }

        internal static string script_3d125_3d126 {
            get {
                return ResourceManager.GetString("script_3d125_3d126", resourceCulture);
            }
        }

        internal static string script_3d126_3d127 {
            get {
                return ResourceManager.GetString("script_3d126_3d127", resourceCulture);
            }
        }

        internal static string script_3d127_3d128 {
            get {
                return ResourceManager.GetString("script_3d127_3d128", resourceCulture);
            }
        }

        internal static string script_3d128_3d129 {
            get {
                return ResourceManager.GetString("script_3d128_3d129", resourceCulture);
            }
        }

        internal static string script_3d129_3d130 {
            get {
                return ResourceManager.GetString("script_3d129_3d130", resourceCulture);
            }
        }

        internal static string script_3d130_3d131 {
            get {
                return ResourceManager.GetString("script_3d130_3d131", resourceCulture);
            }
        }

        internal static string script_3d131_3d132 {
            get {
                return ResourceManager.GetString("script_3d131_3d132", resourceCulture);
            }
        }

        internal static string script_3d132_3d133 {
            get {
                return ResourceManager.GetString("script_3d132_3d133", resourceCulture);
            }
        }

        internal static string script_3d133_3d134 {
            get {
                return ResourceManager.GetString("script_3d133_3d134", resourceCulture);
            }
        }

        internal static string script_3d134_3d135 {
            get {
                return ResourceManager.GetString("script_3d134_3d135", resourceCulture);
            }
        }

        internal static string script_3d135_3d136 {
            get {
                return ResourceManager.GetString("script_3d135_3d136", resourceCulture);
            }
        }

        internal static string script_3d136_3d137 {
            get {
                return ResourceManager.GetString("script_3d136_3d137", resourceCulture);
            }
        }

        internal static string script_3d92_3d93 {
            get {
                return ResourceManager.GetString("script_3d92_3d93", resourceCulture);
            }
        }

        internal static string script_3d93_3d94 {
            get {
                return ResourceManager.GetString("script_3d93_3d94", resourceCulture);
            }
        }

        internal static string script_3d94_3d95 {
            get {
                return ResourceManager.GetString("script_3d94_3d95", resourceCulture);
            }
        }

        internal static string script_3d95_3d96 {
            get {
                return ResourceManager.GetString("script_3d95_3d96", resourceCulture);
            }
        }

        internal static string script_3d96_3d97 {
            get {
                return ResourceManager.GetString("script_3d96_3d97", resourceCulture);
            }
        }

        internal static string script_3d97_3d98 {
            get {
                return ResourceManager.GetString("script_3d97_3d98", resourceCulture);
            }
        }

        internal static string script_3d98_3d99 {
            get {
                return ResourceManager.GetString("script_3d98_3d99", resourceCulture);
            }
        }

        internal static string script_3d99_3d100 {
            get {
                return ResourceManager.GetString("script_3d99_3d100", resourceCulture);
            }
        }

        internal static string undo_1d77_1d176 {
            get {
                return ResourceManager.GetString("undo_1d77_1d176", resourceCulture);
            }
        }

        internal static string undo_2d0_1d77 {
            get {
                return ResourceManager.GetString("undo_2d0_1d77", resourceCulture);
            }
        }

        internal static string undo_2d1_2d0 {
            get {
                return ResourceManager.GetString("undo_2d1_2d0", resourceCulture);
            }
        }

        internal static string undo_2d10_2d9 {
            get {
                return ResourceManager.GetString("undo_2d10_2d9", resourceCulture);
            }
        }

        internal static string undo_2d11_2d10 {
            get {
                return ResourceManager.GetString("undo_2d11_2d10", resourceCulture);
            }
        }

        internal static string undo_2d12_2d11 {
            get {
                return ResourceManager.GetString("undo_2d12_2d11", resourceCulture);
            }
        }

        internal static string undo_2d2_2d1 {
            get {
                return ResourceManager.GetString("undo_2d2_2d1", resourceCulture);
            }
        }

        internal static string undo_2d3_2d2 {
            get {
                return ResourceManager.GetString("undo_2d3_2d2", resourceCulture);
            }
        }

        internal static string undo_2d4_2d3 {
            get {
                return ResourceManager.GetString("undo_2d4_2d3", resourceCulture);
            }
        }

        internal static string undo_2d5_2d4 {
            get {
                return ResourceManager.GetString("undo_2d5_2d4", resourceCulture);
            }
        }

        internal static string undo_2d6_2d5 {
            get {
                return ResourceManager.GetString("undo_2d6_2d5", resourceCulture);
            }
        }

        internal static string undo_2d7_2d6 {
            get {
                return ResourceManager.GetString("undo_2d7_2d6", resourceCulture);
            }
        }

        internal static string undo_2d8_2d7 {
            get {
                return ResourceManager.GetString("undo_2d8_2d7", resourceCulture);
            }
        }

        internal static string undo_2d9_2d8 {
            get {
                return ResourceManager.GetString("undo_2d9_2d8", resourceCulture);
            }
        }

        internal static string undo_3d0_2d12 {
            get {
                return ResourceManager.GetString("undo_3d0_2d12", resourceCulture);
            }
        }

        internal static string undo_3d100_3d99 {
            get {
                return ResourceManager.GetString("undo_3d100_3d99", resourceCulture);
            }
        }

        internal static string undo_3d101_3d100 {
            get {
                return ResourceManager.GetString("undo_3d101_3d100", resourceCulture);
            }
        }

        internal static string undo_3d102_3d101 {
            get {
                return ResourceManager.GetString("undo_3d102_3d101", resourceCulture);
            }
        }

        internal static string undo_3d103_3d102 {
            get {
                return ResourceManager.GetString("undo_3d103_3d102", resourceCulture);
            }
        }

        internal static string undo_3d104_3d103 {
            get {
                return ResourceManager.GetString("undo_3d104_3d103", resourceCulture);
            }
        }

        internal static string undo_3d105_3d104 {
            get {
                return ResourceManager.GetString("undo_3d105_3d104", resourceCulture);
            }
        }

        internal static string undo_3d106_3d105 {
            get {
                return ResourceManager.GetString("undo_3d106_3d105", resourceCulture);
            }
        }

        internal static string undo_3d107_3d106 {
            get {
                return ResourceManager.GetString("undo_3d107_3d106", resourceCulture);
            }
        }

        internal static string undo_3d108_3d107 {
            get {
                return ResourceManager.GetString("undo_3d108_3d107", resourceCulture);
            }
        }

        internal static string undo_3d109_3d108 {
            get {
                return ResourceManager.GetString("undo_3d109_3d108", resourceCulture);
            }
        }

        internal static string undo_3d110_3d109 {
            get {
                return ResourceManager.GetString("undo_3d110_3d109", resourceCulture);
            }
        }

        internal static string undo_3d111_3d110 {
            get {
                return ResourceManager.GetString("undo_3d111_3d110", resourceCulture);
            }
        }

        internal static string undo_3d112_3d111 {
            get {
                return ResourceManager.GetString("undo_3d112_3d111", resourceCulture);
            }
        }

        internal static string undo_3d113_3d112 {
            get {
                return ResourceManager.GetString("undo_3d113_3d112", resourceCulture);
            }
        }

        internal static string undo_3d114_3d113 {
            get {
                return ResourceManager.GetString("undo_3d114_3d113", resourceCulture);
            }
        }

        internal static string undo_3d115_3d114 {
            get {
                return ResourceManager.GetString("undo_3d115_3d114", resourceCulture);
            }
        }

        internal static string undo_3d116_3d115 {
            get {
                return ResourceManager.GetString("undo_3d116_3d115", resourceCulture);
            }
        }

        internal static string undo_3d117_3d116 {
            get {
                return ResourceManager.GetString("undo_3d117_3d116", resourceCulture);
            }
        }

        internal static string undo_3d118_3d117 {
            get {
                return ResourceManager.GetString("undo_3d118_3d117", resourceCulture);
            }
        }

        internal static string undo_3d119_3d118 {
            get {
                return ResourceManager.GetString("undo_3d119_3d118", resourceCulture);
            }
        }

        internal static string undo_3d120_3d119 {
            get {
                return ResourceManager.GetString("undo_3d120_3d119", resourceCulture);
            }
        }

        internal static string undo_3d121_3d120 {
            get {
                return ResourceManager.GetString("undo_3d121_3d120", resourceCulture);
            }
        }

        internal static string undo_3d122_3d121 {
            get {
                return ResourceManager.GetString("undo_3d122_3d121", resourceCulture);
            }
        }

        internal static string undo_3d123_3d122 {
            get {
                return ResourceManager.GetString("undo_3d123_3d122", resourceCulture);
            }
        }

        internal static string undo_3d124_3d123 {
            get {
                return ResourceManager.GetString("undo_3d124_3d123", resourceCulture);
            }
        }

        internal static string undo_3d125_3d124 {
            get {
                return ResourceManager.GetString("undo_3d125_3d124", resourceCulture);
            }
        }

        internal static string undo_3d126_3d125 {
            get {
                return ResourceManager.GetString("undo_3d126_3d125", resourceCulture);
            }
        }

        internal static string undo_3d127_3d126 {
            get {
                return ResourceManager.GetString("undo_3d127_3d126", resourceCulture);
            }
        }

        internal static string undo_3d128_3d127 {
            get {
                return ResourceManager.GetString("undo_3d128_3d127", resourceCulture);
            }
        }

        internal static string undo_3d129_3d128 {
            get {
                return ResourceManager.GetString("undo_3d129_3d128", resourceCulture);
            }
        }

        internal static string undo_3d130_3d129 {
            get {
                return ResourceManager.GetString("undo_3d130_3d129", resourceCulture);
            }
        }

        internal static string undo_3d131_3d130 {
            get {
                return ResourceManager.GetString("undo_3d131_3d130", resourceCulture);
            }
        }

        internal static string undo_3d132_3d131 {
            get {
                return ResourceManager.GetString("undo_3d132_3d131", resourceCulture);
            }
        }

        internal static string undo_3d133_3d132 {
            get {
                return ResourceManager.GetString("undo_3d133_3d132", resourceCulture);
            }
        }

        internal static string undo_3d134_3d133 {
            get {
                return ResourceManager.GetString("undo_3d134_3d133", resourceCulture);
            }
        }

        internal static string undo_3d135_3d134 {
            get {
                return ResourceManager.GetString("undo_3d135_3d134", resourceCulture);
            }
        }

        internal static string undo_3d136_3d135 {
            get {
                return ResourceManager.GetString("undo_3d136_3d135", resourceCulture);
            }
        }

        internal static string undo_3d137_3d136 {
            get {
                return ResourceManager.GetString("undo_3d137_3d136", resourceCulture);
            }
        }

        internal static string undo_3d92_3d0 {
            get {
                return ResourceManager.GetString("undo_3d92_3d0", resourceCulture);
            }
        }

        internal static string undo_3d93_3d92 {
            get {
                return ResourceManager.GetString("undo_3d93_3d92", resourceCulture);
            }
        }

        internal static string undo_3d94_3d93 {
            get {
                return ResourceManager.GetString("undo_3d94_3d93", resourceCulture);
            }
        }

        internal static string undo_3d95_3d94 {
            get {
                return ResourceManager.GetString("undo_3d95_3d94", resourceCulture);
            }
        }

        internal static string undo_3d96_3d95 {
            get {
                return ResourceManager.GetString("undo_3d96_3d95", resourceCulture);
            }
        }

        internal static string undo_3d97_3d96 {
            get {
                return ResourceManager.GetString("undo_3d97_3d96", resourceCulture);
            }
        }

        internal static string undo_3d98_3d97 {
            get {
                return ResourceManager.GetString("undo_3d98_3d97", resourceCulture);
            }
        }

        internal static string undo_3d99_3d98 {
            get {
                return ResourceManager.GetString("undo_3d99_3d98", resourceCulture);
            }
        }
    }
}
