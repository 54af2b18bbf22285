using System;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class UpdateForm:Form
    {
       
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.B1195 = new System.Windows.Forms.Button();
            this.B1194 = new System.Windows.Forms.Button();
            this.B1193 = new System.Windows.Forms.Button();
            this.B1192 = new System.Windows.Forms.Button();
            this.B1191 = new System.Windows.Forms.Button();
            this.B1190 = new System.Windows.Forms.Button();
            this.B1189 = new System.Windows.Forms.Button();
            this.B1188 = new System.Windows.Forms.Button();
            this.B1187 = new System.Windows.Forms.Button();
            this.B1186 = new System.Windows.Forms.Button();
            this.B1185 = new System.Windows.Forms.Button();
            this.B1184 = new System.Windows.Forms.Button();
            this.B1183 = new System.Windows.Forms.Button();
            this.B1182 = new System.Windows.Forms.Button();
            this.B1181 = new System.Windows.Forms.Button();
            this.B1180 = new System.Windows.Forms.Button();
            this.B1179 = new System.Windows.Forms.Button();
            this.B1178 = new System.Windows.Forms.Button();
            this.B1177 = new System.Windows.Forms.Button();
            this.PContainer = new System.Windows.Forms.Panel();
            this.L_VALUE = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.B1096 = new System.Windows.Forms.Button();
            this.B1176 = new System.Windows.Forms.Button();
            this.B1175 = new System.Windows.Forms.Button();
            this.B1174 = new System.Windows.Forms.Button();
            this.B1173 = new System.Windows.Forms.Button();
            this.B1095 = new System.Windows.Forms.Button();
            this.B1094 = new System.Windows.Forms.Button();
            this.B1093 = new System.Windows.Forms.Button();
            this.B1092 = new System.Windows.Forms.Button();
            this.B1091 = new System.Windows.Forms.Button();
            this.B1090 = new System.Windows.Forms.Button();
            this.B1089 = new System.Windows.Forms.Button();
            this.B1088 = new System.Windows.Forms.Button();
            this.B1087 = new System.Windows.Forms.Button();
            this.B1086 = new System.Windows.Forms.Button();
            this.B1108 = new System.Windows.Forms.Button();
            this.B1107 = new System.Windows.Forms.Button();
            this.B1106 = new System.Windows.Forms.Button();
            this.B1105 = new System.Windows.Forms.Button();
            this.B1104 = new System.Windows.Forms.Button();
            this.B1103 = new System.Windows.Forms.Button();
            this.B1102 = new System.Windows.Forms.Button();
            this.B1101 = new System.Windows.Forms.Button();
            this.B1100 = new System.Windows.Forms.Button();
            this.B1099 = new System.Windows.Forms.Button();
            this.B1098 = new System.Windows.Forms.Button();
            this.B1120 = new System.Windows.Forms.Button();
            this.B1119 = new System.Windows.Forms.Button();
            this.B1118 = new System.Windows.Forms.Button();
            this.B1117 = new System.Windows.Forms.Button();
            this.B1116 = new System.Windows.Forms.Button();
            this.B1115 = new System.Windows.Forms.Button();
            this.B1114 = new System.Windows.Forms.Button();
            this.B1113 = new System.Windows.Forms.Button();
            this.B1112 = new System.Windows.Forms.Button();
            this.B1111 = new System.Windows.Forms.Button();
            this.B1110 = new System.Windows.Forms.Button();
            this.B1172 = new System.Windows.Forms.Button();
            this.B1171 = new System.Windows.Forms.Button();
            this.B1170 = new System.Windows.Forms.Button();
            this.B1169 = new System.Windows.Forms.Button();
            this.B1168 = new System.Windows.Forms.Button();
            this.B1167 = new System.Windows.Forms.Button();
            this.B1166 = new System.Windows.Forms.Button();
            this.B1165 = new System.Windows.Forms.Button();
            this.B1164 = new System.Windows.Forms.Button();
            this.B1163 = new System.Windows.Forms.Button();
            this.B1162 = new System.Windows.Forms.Button();
            this.B1161 = new System.Windows.Forms.Button();
            this.B1160 = new System.Windows.Forms.Button();
            this.B1159 = new System.Windows.Forms.Button();
            this.B1158 = new System.Windows.Forms.Button();
            this.B1157 = new System.Windows.Forms.Button();
            this.B1156 = new System.Windows.Forms.Button();
            this.B1155 = new System.Windows.Forms.Button();
            this.B1154 = new System.Windows.Forms.Button();
            this.B1153 = new System.Windows.Forms.Button();
            this.B1152 = new System.Windows.Forms.Button();
            this.B1151 = new System.Windows.Forms.Button();
            this.B1150 = new System.Windows.Forms.Button();
            this.B1149 = new System.Windows.Forms.Button();
            this.B1148 = new System.Windows.Forms.Button();
            this.B1147 = new System.Windows.Forms.Button();
            this.B1146 = new System.Windows.Forms.Button();
            this.B1145 = new System.Windows.Forms.Button();
            this.B1144 = new System.Windows.Forms.Button();
            this.B1143 = new System.Windows.Forms.Button();
            this.B1142 = new System.Windows.Forms.Button();
            this.B1141 = new System.Windows.Forms.Button();
            this.B1140 = new System.Windows.Forms.Button();
            this.B1139 = new System.Windows.Forms.Button();
            this.B1138 = new System.Windows.Forms.Button();
            this.B1137 = new System.Windows.Forms.Button();
            this.B1136 = new System.Windows.Forms.Button();
            this.B1135 = new System.Windows.Forms.Button();
            this.B1134 = new System.Windows.Forms.Button();
            this.B1133 = new System.Windows.Forms.Button();
            this.B1132 = new System.Windows.Forms.Button();
            this.B1131 = new System.Windows.Forms.Button();
            this.B1130 = new System.Windows.Forms.Button();
            this.B1129 = new System.Windows.Forms.Button();
            this.B1128 = new System.Windows.Forms.Button();
            this.B1127 = new System.Windows.Forms.Button();
            this.B1126 = new System.Windows.Forms.Button();
            this.B1125 = new System.Windows.Forms.Button();
            this.B1124 = new System.Windows.Forms.Button();
            this.B1123 = new System.Windows.Forms.Button();
            this.B1122 = new System.Windows.Forms.Button();
            this.B1121 = new System.Windows.Forms.Button();
            this.B1109 = new System.Windows.Forms.Button();
            this.B1097 = new System.Windows.Forms.Button();
            this.B1085 = new System.Windows.Forms.Button();
            this.B1072 = new System.Windows.Forms.Button();
            this.B1071 = new System.Windows.Forms.Button();
            this.B1070 = new System.Windows.Forms.Button();
            this.B1069 = new System.Windows.Forms.Button();
            this.B1068 = new System.Windows.Forms.Button();
            this.B1067 = new System.Windows.Forms.Button();
            this.B1066 = new System.Windows.Forms.Button();
            this.B1065 = new System.Windows.Forms.Button();
            this.B1064 = new System.Windows.Forms.Button();
            this.B1063 = new System.Windows.Forms.Button();
            this.B1062 = new System.Windows.Forms.Button();
            this.B1084 = new System.Windows.Forms.Button();
            this.B1083 = new System.Windows.Forms.Button();
            this.B1082 = new System.Windows.Forms.Button();
            this.B1081 = new System.Windows.Forms.Button();
            this.B1080 = new System.Windows.Forms.Button();
            this.B1079 = new System.Windows.Forms.Button();
            this.B1078 = new System.Windows.Forms.Button();
            this.B1077 = new System.Windows.Forms.Button();
            this.B1076 = new System.Windows.Forms.Button();
            this.B1075 = new System.Windows.Forms.Button();
            this.B1074 = new System.Windows.Forms.Button();
            this.B1073 = new System.Windows.Forms.Button();
            this.B1061 = new System.Windows.Forms.Button();
            this.B1060 = new System.Windows.Forms.Button();
            this.B1059 = new System.Windows.Forms.Button();
            this.B1058 = new System.Windows.Forms.Button();
            this.B1057 = new System.Windows.Forms.Button();
            this.B1056 = new System.Windows.Forms.Button();
            this.B1055 = new System.Windows.Forms.Button();
            this.B1054 = new System.Windows.Forms.Button();
            this.B1053 = new System.Windows.Forms.Button();
            this.B1052 = new System.Windows.Forms.Button();
            this.B1051 = new System.Windows.Forms.Button();
            this.B1050 = new System.Windows.Forms.Button();
            this.B1049 = new System.Windows.Forms.Button();
            this.B1048 = new System.Windows.Forms.Button();
            this.B1047 = new System.Windows.Forms.Button();
            this.B1046 = new System.Windows.Forms.Button();
            this.B1045 = new System.Windows.Forms.Button();
            this.B1044 = new System.Windows.Forms.Button();
            this.B1043 = new System.Windows.Forms.Button();
            this.B1042 = new System.Windows.Forms.Button();
            this.B1041 = new System.Windows.Forms.Button();
            this.B1040 = new System.Windows.Forms.Button();
            this.B1039 = new System.Windows.Forms.Button();
            this.B1038 = new System.Windows.Forms.Button();
            this.B1037 = new System.Windows.Forms.Button();
            this.B1036 = new System.Windows.Forms.Button();
            this.B1035 = new System.Windows.Forms.Button();
            this.B1034 = new System.Windows.Forms.Button();
            this.B1033 = new System.Windows.Forms.Button();
            this.B1032 = new System.Windows.Forms.Button();
            this.B1031 = new System.Windows.Forms.Button();
            this.B1030 = new System.Windows.Forms.Button();
            this.B1029 = new System.Windows.Forms.Button();
            this.B1028 = new System.Windows.Forms.Button();
            this.B1027 = new System.Windows.Forms.Button();
            this.B1026 = new System.Windows.Forms.Button();
            this.B1025 = new System.Windows.Forms.Button();
            this.B1024 = new System.Windows.Forms.Button();
            this.B1023 = new System.Windows.Forms.Button();
            this.B1022 = new System.Windows.Forms.Button();
            this.B1021 = new System.Windows.Forms.Button();
            this.B1020 = new System.Windows.Forms.Button();
            this.B1019 = new System.Windows.Forms.Button();
            this.B1018 = new System.Windows.Forms.Button();
            this.B1017 = new System.Windows.Forms.Button();
            this.B1016 = new System.Windows.Forms.Button();
            this.B1015 = new System.Windows.Forms.Button();
            this.B1014 = new System.Windows.Forms.Button();
            this.B1013 = new System.Windows.Forms.Button();
            this.B1012 = new System.Windows.Forms.Button();
            this.B1011 = new System.Windows.Forms.Button();
            this.B1010 = new System.Windows.Forms.Button();
            this.B1009 = new System.Windows.Forms.Button();
            this.B1008 = new System.Windows.Forms.Button();
            this.B1007 = new System.Windows.Forms.Button();
            this.B1006 = new System.Windows.Forms.Button();
            this.B1005 = new System.Windows.Forms.Button();
            this.B1004 = new System.Windows.Forms.Button();
            this.B1003 = new System.Windows.Forms.Button();
            this.B1002 = new System.Windows.Forms.Button();
            this.B1001 = new System.Windows.Forms.Button();
            this.LLL = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.PContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.B1195);
            this.PP.Controls.Add(this.B1194);
            this.PP.Controls.Add(this.B1193);
            this.PP.Controls.Add(this.B1192);
            this.PP.Controls.Add(this.B1191);
            this.PP.Controls.Add(this.B1190);
            this.PP.Controls.Add(this.B1189);
            this.PP.Controls.Add(this.B1188);
            this.PP.Controls.Add(this.B1187);
            this.PP.Controls.Add(this.B1186);
            this.PP.Controls.Add(this.B1185);
            this.PP.Controls.Add(this.B1184);
            this.PP.Controls.Add(this.B1183);
            this.PP.Controls.Add(this.B1182);
            this.PP.Controls.Add(this.B1181);
            this.PP.Controls.Add(this.B1180);
            this.PP.Controls.Add(this.B1179);
            this.PP.Controls.Add(this.B1178);
            this.PP.Controls.Add(this.B1177);
            this.PP.Controls.Add(this.PContainer);
            this.PP.Controls.Add(this.B1096);
            this.PP.Controls.Add(this.B1176);
            this.PP.Controls.Add(this.B1175);
            this.PP.Controls.Add(this.B1174);
            this.PP.Controls.Add(this.B1173);
            this.PP.Controls.Add(this.B1095);
            this.PP.Controls.Add(this.B1094);
            this.PP.Controls.Add(this.B1093);
            this.PP.Controls.Add(this.B1092);
            this.PP.Controls.Add(this.B1091);
            this.PP.Controls.Add(this.B1090);
            this.PP.Controls.Add(this.B1089);
            this.PP.Controls.Add(this.B1088);
            this.PP.Controls.Add(this.B1087);
            this.PP.Controls.Add(this.B1086);
            this.PP.Controls.Add(this.B1108);
            this.PP.Controls.Add(this.B1107);
            this.PP.Controls.Add(this.B1106);
            this.PP.Controls.Add(this.B1105);
            this.PP.Controls.Add(this.B1104);
            this.PP.Controls.Add(this.B1103);
            this.PP.Controls.Add(this.B1102);
            this.PP.Controls.Add(this.B1101);
            this.PP.Controls.Add(this.B1100);
            this.PP.Controls.Add(this.B1099);
            this.PP.Controls.Add(this.B1098);
            this.PP.Controls.Add(this.B1120);
            this.PP.Controls.Add(this.B1119);
            this.PP.Controls.Add(this.B1118);
            this.PP.Controls.Add(this.B1117);
            this.PP.Controls.Add(this.B1116);
            this.PP.Controls.Add(this.B1115);
            this.PP.Controls.Add(this.B1114);
            this.PP.Controls.Add(this.B1113);
            this.PP.Controls.Add(this.B1112);
            this.PP.Controls.Add(this.B1111);
            this.PP.Controls.Add(this.B1110);
            this.PP.Controls.Add(this.B1172);
            this.PP.Controls.Add(this.B1171);
            this.PP.Controls.Add(this.B1170);
            this.PP.Controls.Add(this.B1169);
            this.PP.Controls.Add(this.B1168);
            this.PP.Controls.Add(this.B1167);
            this.PP.Controls.Add(this.B1166);
            this.PP.Controls.Add(this.B1165);
            this.PP.Controls.Add(this.B1164);
            this.PP.Controls.Add(this.B1163);
            this.PP.Controls.Add(this.B1162);
            this.PP.Controls.Add(this.B1161);
            this.PP.Controls.Add(this.B1160);
            this.PP.Controls.Add(this.B1159);
            this.PP.Controls.Add(this.B1158);
            this.PP.Controls.Add(this.B1157);
            this.PP.Controls.Add(this.B1156);
            this.PP.Controls.Add(this.B1155);
            this.PP.Controls.Add(this.B1154);
            this.PP.Controls.Add(this.B1153);
            this.PP.Controls.Add(this.B1152);
            this.PP.Controls.Add(this.B1151);
            this.PP.Controls.Add(this.B1150);
            this.PP.Controls.Add(this.B1149);
            this.PP.Controls.Add(this.B1148);
            this.PP.Controls.Add(this.B1147);
            this.PP.Controls.Add(this.B1146);
            this.PP.Controls.Add(this.B1145);
            this.PP.Controls.Add(this.B1144);
            this.PP.Controls.Add(this.B1143);
            this.PP.Controls.Add(this.B1142);
            this.PP.Controls.Add(this.B1141);
            this.PP.Controls.Add(this.B1140);
            this.PP.Controls.Add(this.B1139);
            this.PP.Controls.Add(this.B1138);
            this.PP.Controls.Add(this.B1137);
            this.PP.Controls.Add(this.B1136);
            this.PP.Controls.Add(this.B1135);
            this.PP.Controls.Add(this.B1134);
            this.PP.Controls.Add(this.B1133);
            this.PP.Controls.Add(this.B1132);
            this.PP.Controls.Add(this.B1131);
            this.PP.Controls.Add(this.B1130);
            this.PP.Controls.Add(this.B1129);
            this.PP.Controls.Add(this.B1128);
            this.PP.Controls.Add(this.B1127);
            this.PP.Controls.Add(this.B1126);
            this.PP.Controls.Add(this.B1125);
            this.PP.Controls.Add(this.B1124);
            this.PP.Controls.Add(this.B1123);
            this.PP.Controls.Add(this.B1122);
            this.PP.Controls.Add(this.B1121);
            this.PP.Controls.Add(this.B1109);
            this.PP.Controls.Add(this.B1097);
            this.PP.Controls.Add(this.B1085);
            this.PP.Controls.Add(this.B1072);
            this.PP.Controls.Add(this.B1071);
            this.PP.Controls.Add(this.B1070);
            this.PP.Controls.Add(this.B1069);
            this.PP.Controls.Add(this.B1068);
            this.PP.Controls.Add(this.B1067);
            this.PP.Controls.Add(this.B1066);
            this.PP.Controls.Add(this.B1065);
            this.PP.Controls.Add(this.B1064);
            this.PP.Controls.Add(this.B1063);
            this.PP.Controls.Add(this.B1062);
            this.PP.Controls.Add(this.B1084);
            this.PP.Controls.Add(this.B1083);
            this.PP.Controls.Add(this.B1082);
            this.PP.Controls.Add(this.B1081);
            this.PP.Controls.Add(this.B1080);
            this.PP.Controls.Add(this.B1079);
            this.PP.Controls.Add(this.B1078);
            this.PP.Controls.Add(this.B1077);
            this.PP.Controls.Add(this.B1076);
            this.PP.Controls.Add(this.B1075);
            this.PP.Controls.Add(this.B1074);
            this.PP.Controls.Add(this.B1073);
            this.PP.Controls.Add(this.B1061);
            this.PP.Controls.Add(this.B1060);
            this.PP.Controls.Add(this.B1059);
            this.PP.Controls.Add(this.B1058);
            this.PP.Controls.Add(this.B1057);
            this.PP.Controls.Add(this.B1056);
            this.PP.Controls.Add(this.B1055);
            this.PP.Controls.Add(this.B1054);
            this.PP.Controls.Add(this.B1053);
            this.PP.Controls.Add(this.B1052);
            this.PP.Controls.Add(this.B1051);
            this.PP.Controls.Add(this.B1050);
            this.PP.Controls.Add(this.B1049);
            this.PP.Controls.Add(this.B1048);
            this.PP.Controls.Add(this.B1047);
            this.PP.Controls.Add(this.B1046);
            this.PP.Controls.Add(this.B1045);
            this.PP.Controls.Add(this.B1044);
            this.PP.Controls.Add(this.B1043);
            this.PP.Controls.Add(this.B1042);
            this.PP.Controls.Add(this.B1041);
            this.PP.Controls.Add(this.B1040);
            this.PP.Controls.Add(this.B1039);
            this.PP.Controls.Add(this.B1038);
            this.PP.Controls.Add(this.B1037);
            this.PP.Controls.Add(this.B1036);
            this.PP.Controls.Add(this.B1035);
            this.PP.Controls.Add(this.B1034);
            this.PP.Controls.Add(this.B1033);
            this.PP.Controls.Add(this.B1032);
            this.PP.Controls.Add(this.B1031);
            this.PP.Controls.Add(this.B1030);
            this.PP.Controls.Add(this.B1029);
            this.PP.Controls.Add(this.B1028);
            this.PP.Controls.Add(this.B1027);
            this.PP.Controls.Add(this.B1026);
            this.PP.Controls.Add(this.B1025);
            this.PP.Controls.Add(this.B1024);
            this.PP.Controls.Add(this.B1023);
            this.PP.Controls.Add(this.B1022);
            this.PP.Controls.Add(this.B1021);
            this.PP.Controls.Add(this.B1020);
            this.PP.Controls.Add(this.B1019);
            this.PP.Controls.Add(this.B1018);
            this.PP.Controls.Add(this.B1017);
            this.PP.Controls.Add(this.B1016);
            this.PP.Controls.Add(this.B1015);
            this.PP.Controls.Add(this.B1014);
            this.PP.Controls.Add(this.B1013);
            this.PP.Controls.Add(this.B1012);
            this.PP.Controls.Add(this.B1011);
            this.PP.Controls.Add(this.B1010);
            this.PP.Controls.Add(this.B1009);
            this.PP.Controls.Add(this.B1008);
            this.PP.Controls.Add(this.B1007);
            this.PP.Controls.Add(this.B1006);
            this.PP.Controls.Add(this.B1005);
            this.PP.Controls.Add(this.B1004);
            this.PP.Controls.Add(this.B1003);
            this.PP.Controls.Add(this.B1002);
            this.PP.Controls.Add(this.B1001);
            this.PP.Controls.Add(this.LLL);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(891, 567);
            this.PP.TabIndex = 3;
            this.PP.Tag = "Update";
            // 
            // B1195
            // 
            this.B1195.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1195.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1195.FlatAppearance.BorderSize = 5;
            this.B1195.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1195.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1195.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1195.Location = new System.Drawing.Point(352, 108);
            this.B1195.Name = "B1195";
            this.B1195.Size = new System.Drawing.Size(160, 38);
            this.B1195.TabIndex = 41;
            this.B1195.TabStop = false;
            this.B1195.Text = "Update 1195";
            this.B1195.UseVisualStyleBackColor = true;
            this.B1195.Click += new System.EventHandler(this.NewUpdater_Click);
            // 
            // B1194
            // 
            this.B1194.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1194.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1194.FlatAppearance.BorderSize = 5;
            this.B1194.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1194.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1194.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1194.Location = new System.Drawing.Point(352, 64);
            this.B1194.Name = "B1194";
            this.B1194.Size = new System.Drawing.Size(160, 38);
            this.B1194.TabIndex = 41;
            this.B1194.TabStop = false;
            this.B1194.Text = "Update 1194";
            this.B1194.UseVisualStyleBackColor = true;
            this.B1194.Click += new System.EventHandler(this.B1194_Click);
            // 
            // B1193
            // 
            this.B1193.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1193.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1193.FlatAppearance.BorderSize = 5;
            this.B1193.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1193.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1193.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1193.Location = new System.Drawing.Point(352, 20);
            this.B1193.Name = "B1193";
            this.B1193.Size = new System.Drawing.Size(160, 38);
            this.B1193.TabIndex = 41;
            this.B1193.TabStop = false;
            this.B1193.Text = "Update 1193";
            this.B1193.UseVisualStyleBackColor = true;
            this.B1193.Click += new System.EventHandler(this.B1193_Click);
            // 
            // B1192
            // 
            this.B1192.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1192.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1192.FlatAppearance.BorderSize = 5;
            this.B1192.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1192.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1192.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1192.Location = new System.Drawing.Point(186, 504);
            this.B1192.Name = "B1192";
            this.B1192.Size = new System.Drawing.Size(160, 38);
            this.B1192.TabIndex = 41;
            this.B1192.TabStop = false;
            this.B1192.Text = "Update 1192";
            this.B1192.UseVisualStyleBackColor = true;
            this.B1192.Click += new System.EventHandler(this.B1192_Click);
            // 
            // B1191
            // 
            this.B1191.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1191.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1191.FlatAppearance.BorderSize = 5;
            this.B1191.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1191.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1191.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1191.Location = new System.Drawing.Point(186, 460);
            this.B1191.Name = "B1191";
            this.B1191.Size = new System.Drawing.Size(160, 38);
            this.B1191.TabIndex = 41;
            this.B1191.TabStop = false;
            this.B1191.Text = "Update 1191";
            this.B1191.UseVisualStyleBackColor = true;
            this.B1191.Click += new System.EventHandler(this.B1191_Click);
            // 
            // B1190
            // 
            this.B1190.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1190.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1190.FlatAppearance.BorderSize = 5;
            this.B1190.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1190.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1190.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1190.Location = new System.Drawing.Point(186, 416);
            this.B1190.Name = "B1190";
            this.B1190.Size = new System.Drawing.Size(160, 38);
            this.B1190.TabIndex = 41;
            this.B1190.TabStop = false;
            this.B1190.Text = "Update 1190";
            this.B1190.UseVisualStyleBackColor = true;
            this.B1190.Click += new System.EventHandler(this.B1190_Click);
            // 
            // B1189
            // 
            this.B1189.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1189.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1189.FlatAppearance.BorderSize = 5;
            this.B1189.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1189.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1189.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1189.Location = new System.Drawing.Point(186, 372);
            this.B1189.Name = "B1189";
            this.B1189.Size = new System.Drawing.Size(160, 38);
            this.B1189.TabIndex = 41;
            this.B1189.TabStop = false;
            this.B1189.Text = "Update 1189";
            this.B1189.UseVisualStyleBackColor = true;
            this.B1189.Click += new System.EventHandler(this.B1189_Click);
            // 
            // B1188
            // 
            this.B1188.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1188.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1188.FlatAppearance.BorderSize = 5;
            this.B1188.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1188.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1188.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1188.Location = new System.Drawing.Point(186, 328);
            this.B1188.Name = "B1188";
            this.B1188.Size = new System.Drawing.Size(160, 38);
            this.B1188.TabIndex = 41;
            this.B1188.TabStop = false;
            this.B1188.Text = "Update 1188";
            this.B1188.UseVisualStyleBackColor = true;
            this.B1188.Click += new System.EventHandler(this.B1188_Click);
            // 
            // B1187
            // 
            this.B1187.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1187.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1187.FlatAppearance.BorderSize = 5;
            this.B1187.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1187.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1187.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1187.Location = new System.Drawing.Point(186, 284);
            this.B1187.Name = "B1187";
            this.B1187.Size = new System.Drawing.Size(160, 38);
            this.B1187.TabIndex = 41;
            this.B1187.TabStop = false;
            this.B1187.Text = "Update 1187";
            this.B1187.UseVisualStyleBackColor = true;
            this.B1187.Click += new System.EventHandler(this.B1187_Click);
            // 
            // B1186
            // 
            this.B1186.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1186.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1186.FlatAppearance.BorderSize = 5;
            this.B1186.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1186.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1186.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1186.Location = new System.Drawing.Point(186, 240);
            this.B1186.Name = "B1186";
            this.B1186.Size = new System.Drawing.Size(160, 38);
            this.B1186.TabIndex = 41;
            this.B1186.TabStop = false;
            this.B1186.Text = "Update 1186";
            this.B1186.UseVisualStyleBackColor = true;
            this.B1186.Click += new System.EventHandler(this.B1186_Click);
            // 
            // B1185
            // 
            this.B1185.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1185.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1185.FlatAppearance.BorderSize = 5;
            this.B1185.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1185.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1185.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1185.Location = new System.Drawing.Point(186, 196);
            this.B1185.Name = "B1185";
            this.B1185.Size = new System.Drawing.Size(160, 38);
            this.B1185.TabIndex = 41;
            this.B1185.TabStop = false;
            this.B1185.Text = "Update 1185";
            this.B1185.UseVisualStyleBackColor = true;
            this.B1185.Click += new System.EventHandler(this.B1185_Click);
            // 
            // B1184
            // 
            this.B1184.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1184.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1184.FlatAppearance.BorderSize = 5;
            this.B1184.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1184.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1184.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1184.Location = new System.Drawing.Point(186, 152);
            this.B1184.Name = "B1184";
            this.B1184.Size = new System.Drawing.Size(160, 38);
            this.B1184.TabIndex = 41;
            this.B1184.TabStop = false;
            this.B1184.Text = "Update 1184";
            this.B1184.UseVisualStyleBackColor = true;
            this.B1184.Click += new System.EventHandler(this.B1184_Click);
            // 
            // B1183
            // 
            this.B1183.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1183.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1183.FlatAppearance.BorderSize = 5;
            this.B1183.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1183.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1183.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1183.Location = new System.Drawing.Point(186, 108);
            this.B1183.Name = "B1183";
            this.B1183.Size = new System.Drawing.Size(160, 38);
            this.B1183.TabIndex = 41;
            this.B1183.TabStop = false;
            this.B1183.Text = "Update 1183";
            this.B1183.UseVisualStyleBackColor = true;
            this.B1183.Click += new System.EventHandler(this.B1183_Click);
            // 
            // B1182
            // 
            this.B1182.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1182.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1182.FlatAppearance.BorderSize = 5;
            this.B1182.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1182.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1182.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1182.Location = new System.Drawing.Point(186, 64);
            this.B1182.Name = "B1182";
            this.B1182.Size = new System.Drawing.Size(160, 38);
            this.B1182.TabIndex = 41;
            this.B1182.TabStop = false;
            this.B1182.Text = "Update 1182";
            this.B1182.UseVisualStyleBackColor = true;
            this.B1182.Click += new System.EventHandler(this.B1182_Click);
            // 
            // B1181
            // 
            this.B1181.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1181.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1181.FlatAppearance.BorderSize = 5;
            this.B1181.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1181.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1181.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1181.Location = new System.Drawing.Point(186, 20);
            this.B1181.Name = "B1181";
            this.B1181.Size = new System.Drawing.Size(160, 38);
            this.B1181.TabIndex = 41;
            this.B1181.TabStop = false;
            this.B1181.Text = "Update 1181";
            this.B1181.UseVisualStyleBackColor = true;
            this.B1181.Click += new System.EventHandler(this.B1181_Click);
            // 
            // B1180
            // 
            this.B1180.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1180.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1180.FlatAppearance.BorderSize = 5;
            this.B1180.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1180.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1180.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1180.Location = new System.Drawing.Point(20, 504);
            this.B1180.Name = "B1180";
            this.B1180.Size = new System.Drawing.Size(160, 38);
            this.B1180.TabIndex = 41;
            this.B1180.TabStop = false;
            this.B1180.Text = "Update 1180";
            this.B1180.UseVisualStyleBackColor = true;
            this.B1180.Click += new System.EventHandler(this.B1180_Click);
            // 
            // B1179
            // 
            this.B1179.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1179.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1179.FlatAppearance.BorderSize = 5;
            this.B1179.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1179.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1179.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1179.Location = new System.Drawing.Point(20, 460);
            this.B1179.Name = "B1179";
            this.B1179.Size = new System.Drawing.Size(160, 38);
            this.B1179.TabIndex = 41;
            this.B1179.TabStop = false;
            this.B1179.Text = "Update 1179";
            this.B1179.UseVisualStyleBackColor = true;
            this.B1179.Click += new System.EventHandler(this.B1179_Click);
            // 
            // B1178
            // 
            this.B1178.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1178.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1178.FlatAppearance.BorderSize = 5;
            this.B1178.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1178.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1178.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1178.Location = new System.Drawing.Point(20, 416);
            this.B1178.Name = "B1178";
            this.B1178.Size = new System.Drawing.Size(160, 38);
            this.B1178.TabIndex = 41;
            this.B1178.TabStop = false;
            this.B1178.Text = "Update 1178";
            this.B1178.UseVisualStyleBackColor = true;
            this.B1178.Click += new System.EventHandler(this.B1178_Click);
            // 
            // B1177
            // 
            this.B1177.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1177.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1177.FlatAppearance.BorderSize = 5;
            this.B1177.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1177.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1177.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1177.Location = new System.Drawing.Point(20, 372);
            this.B1177.Name = "B1177";
            this.B1177.Size = new System.Drawing.Size(160, 38);
            this.B1177.TabIndex = 41;
            this.B1177.TabStop = false;
            this.B1177.Text = "Update 1177";
            this.B1177.UseVisualStyleBackColor = true;
            this.B1177.Click += new System.EventHandler(this.B1177_Click);
            // 
            // PContainer
            // 
            this.PContainer.Controls.Add(this.L_VALUE);
            this.PContainer.Controls.Add(this.progressBar1);
            this.PContainer.Location = new System.Drawing.Point(12, 12);
            this.PContainer.Name = "PContainer";
            this.PContainer.Size = new System.Drawing.Size(10, 24);
            this.PContainer.TabIndex = 43;
            this.PContainer.Visible = false;
            // 
            // L_VALUE
            // 
            this.L_VALUE.Location = new System.Drawing.Point(373, 199);
            this.L_VALUE.Name = "L_VALUE";
            this.L_VALUE.Size = new System.Drawing.Size(81, 26);
            this.L_VALUE.TabIndex = 1;
            this.L_VALUE.Text = "100%";
            this.L_VALUE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(112, 243);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(615, 10);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 0;
            // 
            // B1096
            // 
            this.B1096.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1096.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1096.FlatAppearance.BorderSize = 5;
            this.B1096.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1096.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1096.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1096.Location = new System.Drawing.Point(20, 504);
            this.B1096.Name = "B1096";
            this.B1096.Size = new System.Drawing.Size(160, 38);
            this.B1096.TabIndex = 41;
            this.B1096.TabStop = false;
            this.B1096.Text = "Update 1096";
            this.B1096.UseVisualStyleBackColor = true;
            this.B1096.Click += new System.EventHandler(this.B1096_Click);
            // 
            // B1176
            // 
            this.B1176.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1176.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1176.FlatAppearance.BorderSize = 5;
            this.B1176.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1176.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1176.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1176.Location = new System.Drawing.Point(20, 328);
            this.B1176.Name = "B1176";
            this.B1176.Size = new System.Drawing.Size(160, 38);
            this.B1176.TabIndex = 41;
            this.B1176.TabStop = false;
            this.B1176.Text = "Update 1176";
            this.B1176.UseVisualStyleBackColor = true;
            this.B1176.Click += new System.EventHandler(this.B1176_Click);
            // 
            // B1175
            // 
            this.B1175.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1175.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1175.FlatAppearance.BorderSize = 5;
            this.B1175.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1175.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1175.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1175.Location = new System.Drawing.Point(20, 284);
            this.B1175.Name = "B1175";
            this.B1175.Size = new System.Drawing.Size(160, 38);
            this.B1175.TabIndex = 41;
            this.B1175.TabStop = false;
            this.B1175.Text = "Update 1175";
            this.B1175.UseVisualStyleBackColor = true;
            this.B1175.Click += new System.EventHandler(this.B1175_Click);
            // 
            // B1174
            // 
            this.B1174.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1174.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1174.FlatAppearance.BorderSize = 5;
            this.B1174.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1174.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1174.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1174.Location = new System.Drawing.Point(20, 240);
            this.B1174.Name = "B1174";
            this.B1174.Size = new System.Drawing.Size(160, 38);
            this.B1174.TabIndex = 41;
            this.B1174.TabStop = false;
            this.B1174.Text = "Update 1174";
            this.B1174.UseVisualStyleBackColor = true;
            this.B1174.Click += new System.EventHandler(this.B1174_Click);
            // 
            // B1173
            // 
            this.B1173.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1173.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1173.FlatAppearance.BorderSize = 5;
            this.B1173.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1173.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1173.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1173.Location = new System.Drawing.Point(20, 196);
            this.B1173.Name = "B1173";
            this.B1173.Size = new System.Drawing.Size(160, 38);
            this.B1173.TabIndex = 41;
            this.B1173.TabStop = false;
            this.B1173.Text = "Update 1173";
            this.B1173.UseVisualStyleBackColor = true;
            this.B1173.Click += new System.EventHandler(this.B1173_Click);
            // 
            // B1095
            // 
            this.B1095.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1095.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1095.FlatAppearance.BorderSize = 5;
            this.B1095.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1095.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1095.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1095.Location = new System.Drawing.Point(20, 460);
            this.B1095.Name = "B1095";
            this.B1095.Size = new System.Drawing.Size(160, 38);
            this.B1095.TabIndex = 41;
            this.B1095.TabStop = false;
            this.B1095.Text = "Update 1095";
            this.B1095.UseVisualStyleBackColor = true;
            this.B1095.Click += new System.EventHandler(this.B1095_Click);
            // 
            // B1094
            // 
            this.B1094.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1094.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1094.FlatAppearance.BorderSize = 5;
            this.B1094.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1094.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1094.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1094.Location = new System.Drawing.Point(20, 416);
            this.B1094.Name = "B1094";
            this.B1094.Size = new System.Drawing.Size(160, 38);
            this.B1094.TabIndex = 41;
            this.B1094.TabStop = false;
            this.B1094.Text = "Update 1094";
            this.B1094.UseVisualStyleBackColor = true;
            this.B1094.Click += new System.EventHandler(this.B1094_Click);
            // 
            // B1093
            // 
            this.B1093.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1093.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1093.FlatAppearance.BorderSize = 5;
            this.B1093.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1093.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1093.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1093.Location = new System.Drawing.Point(20, 372);
            this.B1093.Name = "B1093";
            this.B1093.Size = new System.Drawing.Size(160, 38);
            this.B1093.TabIndex = 41;
            this.B1093.TabStop = false;
            this.B1093.Text = "Update 1093";
            this.B1093.UseVisualStyleBackColor = true;
            this.B1093.Click += new System.EventHandler(this.B1093_Click);
            // 
            // B1092
            // 
            this.B1092.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1092.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1092.FlatAppearance.BorderSize = 5;
            this.B1092.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1092.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1092.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1092.Location = new System.Drawing.Point(20, 328);
            this.B1092.Name = "B1092";
            this.B1092.Size = new System.Drawing.Size(160, 38);
            this.B1092.TabIndex = 41;
            this.B1092.TabStop = false;
            this.B1092.Text = "Update 1092";
            this.B1092.UseVisualStyleBackColor = true;
            this.B1092.Click += new System.EventHandler(this.B1092_Click);
            // 
            // B1091
            // 
            this.B1091.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1091.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1091.FlatAppearance.BorderSize = 5;
            this.B1091.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1091.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1091.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1091.Location = new System.Drawing.Point(20, 284);
            this.B1091.Name = "B1091";
            this.B1091.Size = new System.Drawing.Size(160, 38);
            this.B1091.TabIndex = 41;
            this.B1091.TabStop = false;
            this.B1091.Text = "Update 1091";
            this.B1091.UseVisualStyleBackColor = true;
            this.B1091.Click += new System.EventHandler(this.B1091_Click);
            // 
            // B1090
            // 
            this.B1090.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1090.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1090.FlatAppearance.BorderSize = 5;
            this.B1090.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1090.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1090.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1090.Location = new System.Drawing.Point(20, 240);
            this.B1090.Name = "B1090";
            this.B1090.Size = new System.Drawing.Size(160, 38);
            this.B1090.TabIndex = 41;
            this.B1090.TabStop = false;
            this.B1090.Text = "Update 1090";
            this.B1090.UseVisualStyleBackColor = true;
            this.B1090.Click += new System.EventHandler(this.B1090_Click);
            // 
            // B1089
            // 
            this.B1089.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1089.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1089.FlatAppearance.BorderSize = 5;
            this.B1089.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1089.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1089.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1089.Location = new System.Drawing.Point(20, 196);
            this.B1089.Name = "B1089";
            this.B1089.Size = new System.Drawing.Size(160, 38);
            this.B1089.TabIndex = 41;
            this.B1089.TabStop = false;
            this.B1089.Text = "Update 1089";
            this.B1089.UseVisualStyleBackColor = true;
            this.B1089.Click += new System.EventHandler(this.B1089_Click);
            // 
            // B1088
            // 
            this.B1088.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1088.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1088.FlatAppearance.BorderSize = 5;
            this.B1088.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1088.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1088.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1088.Location = new System.Drawing.Point(20, 152);
            this.B1088.Name = "B1088";
            this.B1088.Size = new System.Drawing.Size(160, 38);
            this.B1088.TabIndex = 41;
            this.B1088.TabStop = false;
            this.B1088.Text = "Update 1088";
            this.B1088.UseVisualStyleBackColor = true;
            this.B1088.Click += new System.EventHandler(this.B1088_Click);
            // 
            // B1087
            // 
            this.B1087.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1087.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1087.FlatAppearance.BorderSize = 5;
            this.B1087.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1087.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1087.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1087.Location = new System.Drawing.Point(20, 108);
            this.B1087.Name = "B1087";
            this.B1087.Size = new System.Drawing.Size(160, 38);
            this.B1087.TabIndex = 41;
            this.B1087.TabStop = false;
            this.B1087.Text = "Update 1087";
            this.B1087.UseVisualStyleBackColor = true;
            this.B1087.Click += new System.EventHandler(this.B1087_Click);
            // 
            // B1086
            // 
            this.B1086.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1086.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1086.FlatAppearance.BorderSize = 5;
            this.B1086.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1086.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1086.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1086.Location = new System.Drawing.Point(20, 64);
            this.B1086.Name = "B1086";
            this.B1086.Size = new System.Drawing.Size(160, 38);
            this.B1086.TabIndex = 41;
            this.B1086.TabStop = false;
            this.B1086.Text = "Update 1086";
            this.B1086.UseVisualStyleBackColor = true;
            this.B1086.Click += new System.EventHandler(this.B1086_Click);
            // 
            // B1108
            // 
            this.B1108.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1108.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1108.FlatAppearance.BorderSize = 5;
            this.B1108.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1108.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1108.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1108.Location = new System.Drawing.Point(20, 504);
            this.B1108.Name = "B1108";
            this.B1108.Size = new System.Drawing.Size(160, 38);
            this.B1108.TabIndex = 41;
            this.B1108.TabStop = false;
            this.B1108.Text = "Update 1108";
            this.B1108.UseVisualStyleBackColor = true;
            this.B1108.Click += new System.EventHandler(this.B1108_Click);
            // 
            // B1107
            // 
            this.B1107.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1107.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1107.FlatAppearance.BorderSize = 5;
            this.B1107.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1107.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1107.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1107.Location = new System.Drawing.Point(20, 460);
            this.B1107.Name = "B1107";
            this.B1107.Size = new System.Drawing.Size(160, 38);
            this.B1107.TabIndex = 41;
            this.B1107.TabStop = false;
            this.B1107.Text = "Update 1107";
            this.B1107.UseVisualStyleBackColor = true;
            this.B1107.Click += new System.EventHandler(this.B1107_Click);
            // 
            // B1106
            // 
            this.B1106.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1106.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1106.FlatAppearance.BorderSize = 5;
            this.B1106.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1106.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1106.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1106.Location = new System.Drawing.Point(20, 416);
            this.B1106.Name = "B1106";
            this.B1106.Size = new System.Drawing.Size(160, 38);
            this.B1106.TabIndex = 41;
            this.B1106.TabStop = false;
            this.B1106.Text = "Update 1106";
            this.B1106.UseVisualStyleBackColor = true;
            this.B1106.Click += new System.EventHandler(this.B1106_Click);
            // 
            // B1105
            // 
            this.B1105.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1105.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1105.FlatAppearance.BorderSize = 5;
            this.B1105.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1105.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1105.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1105.Location = new System.Drawing.Point(20, 372);
            this.B1105.Name = "B1105";
            this.B1105.Size = new System.Drawing.Size(160, 38);
            this.B1105.TabIndex = 41;
            this.B1105.TabStop = false;
            this.B1105.Text = "Update 1105";
            this.B1105.UseVisualStyleBackColor = true;
            this.B1105.Click += new System.EventHandler(this.B1105_Click);
            // 
            // B1104
            // 
            this.B1104.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1104.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1104.FlatAppearance.BorderSize = 5;
            this.B1104.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1104.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1104.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1104.Location = new System.Drawing.Point(20, 328);
            this.B1104.Name = "B1104";
            this.B1104.Size = new System.Drawing.Size(160, 38);
            this.B1104.TabIndex = 41;
            this.B1104.TabStop = false;
            this.B1104.Text = "Update 1104";
            this.B1104.UseVisualStyleBackColor = true;
            this.B1104.Click += new System.EventHandler(this.B1104_Click);
            // 
            // B1103
            // 
            this.B1103.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1103.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1103.FlatAppearance.BorderSize = 5;
            this.B1103.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1103.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1103.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1103.Location = new System.Drawing.Point(20, 284);
            this.B1103.Name = "B1103";
            this.B1103.Size = new System.Drawing.Size(160, 38);
            this.B1103.TabIndex = 41;
            this.B1103.TabStop = false;
            this.B1103.Text = "Update 1103";
            this.B1103.UseVisualStyleBackColor = true;
            this.B1103.Click += new System.EventHandler(this.B1103_Click);
            // 
            // B1102
            // 
            this.B1102.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1102.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1102.FlatAppearance.BorderSize = 5;
            this.B1102.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1102.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1102.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1102.Location = new System.Drawing.Point(20, 240);
            this.B1102.Name = "B1102";
            this.B1102.Size = new System.Drawing.Size(160, 38);
            this.B1102.TabIndex = 41;
            this.B1102.TabStop = false;
            this.B1102.Text = "Update 1102";
            this.B1102.UseVisualStyleBackColor = true;
            this.B1102.Click += new System.EventHandler(this.B1102_Click);
            // 
            // B1101
            // 
            this.B1101.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1101.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1101.FlatAppearance.BorderSize = 5;
            this.B1101.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1101.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1101.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1101.Location = new System.Drawing.Point(20, 196);
            this.B1101.Name = "B1101";
            this.B1101.Size = new System.Drawing.Size(160, 38);
            this.B1101.TabIndex = 41;
            this.B1101.TabStop = false;
            this.B1101.Text = "Update 1101";
            this.B1101.UseVisualStyleBackColor = true;
            this.B1101.Click += new System.EventHandler(this.B1101_Click);
            // 
            // B1100
            // 
            this.B1100.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1100.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1100.FlatAppearance.BorderSize = 5;
            this.B1100.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1100.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1100.Location = new System.Drawing.Point(20, 152);
            this.B1100.Name = "B1100";
            this.B1100.Size = new System.Drawing.Size(160, 38);
            this.B1100.TabIndex = 41;
            this.B1100.TabStop = false;
            this.B1100.Text = "Update 1100";
            this.B1100.UseVisualStyleBackColor = true;
            this.B1100.Click += new System.EventHandler(this.B1100_Click);
            // 
            // B1099
            // 
            this.B1099.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1099.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1099.FlatAppearance.BorderSize = 5;
            this.B1099.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1099.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1099.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1099.Location = new System.Drawing.Point(20, 108);
            this.B1099.Name = "B1099";
            this.B1099.Size = new System.Drawing.Size(160, 38);
            this.B1099.TabIndex = 41;
            this.B1099.TabStop = false;
            this.B1099.Text = "Update 1099";
            this.B1099.UseVisualStyleBackColor = true;
            this.B1099.Click += new System.EventHandler(this.B1099_Click);
            // 
            // B1098
            // 
            this.B1098.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1098.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1098.FlatAppearance.BorderSize = 5;
            this.B1098.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1098.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1098.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1098.Location = new System.Drawing.Point(20, 64);
            this.B1098.Name = "B1098";
            this.B1098.Size = new System.Drawing.Size(160, 38);
            this.B1098.TabIndex = 41;
            this.B1098.TabStop = false;
            this.B1098.Text = "Update 1098";
            this.B1098.UseVisualStyleBackColor = true;
            this.B1098.Click += new System.EventHandler(this.B1098_Click);
            // 
            // B1120
            // 
            this.B1120.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1120.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1120.FlatAppearance.BorderSize = 5;
            this.B1120.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1120.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1120.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1120.Location = new System.Drawing.Point(20, 504);
            this.B1120.Name = "B1120";
            this.B1120.Size = new System.Drawing.Size(160, 38);
            this.B1120.TabIndex = 41;
            this.B1120.TabStop = false;
            this.B1120.Text = "Update 1120";
            this.B1120.UseVisualStyleBackColor = true;
            this.B1120.Click += new System.EventHandler(this.B1120_Click);
            // 
            // B1119
            // 
            this.B1119.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1119.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1119.FlatAppearance.BorderSize = 5;
            this.B1119.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1119.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1119.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1119.Location = new System.Drawing.Point(20, 460);
            this.B1119.Name = "B1119";
            this.B1119.Size = new System.Drawing.Size(160, 38);
            this.B1119.TabIndex = 41;
            this.B1119.TabStop = false;
            this.B1119.Text = "Update 1119";
            this.B1119.UseVisualStyleBackColor = true;
            this.B1119.Click += new System.EventHandler(this.B1119_Click);
            // 
            // B1118
            // 
            this.B1118.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1118.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1118.FlatAppearance.BorderSize = 5;
            this.B1118.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1118.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1118.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1118.Location = new System.Drawing.Point(20, 416);
            this.B1118.Name = "B1118";
            this.B1118.Size = new System.Drawing.Size(160, 38);
            this.B1118.TabIndex = 41;
            this.B1118.TabStop = false;
            this.B1118.Text = "Update 1118";
            this.B1118.UseVisualStyleBackColor = true;
            this.B1118.Click += new System.EventHandler(this.B1118_Click);
            // 
            // B1117
            // 
            this.B1117.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1117.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1117.FlatAppearance.BorderSize = 5;
            this.B1117.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1117.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1117.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1117.Location = new System.Drawing.Point(20, 372);
            this.B1117.Name = "B1117";
            this.B1117.Size = new System.Drawing.Size(160, 38);
            this.B1117.TabIndex = 41;
            this.B1117.TabStop = false;
            this.B1117.Text = "Update 1117";
            this.B1117.UseVisualStyleBackColor = true;
            this.B1117.Click += new System.EventHandler(this.B1117_Click);
            // 
            // B1116
            // 
            this.B1116.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1116.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1116.FlatAppearance.BorderSize = 5;
            this.B1116.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1116.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1116.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1116.Location = new System.Drawing.Point(20, 328);
            this.B1116.Name = "B1116";
            this.B1116.Size = new System.Drawing.Size(160, 38);
            this.B1116.TabIndex = 41;
            this.B1116.TabStop = false;
            this.B1116.Text = "Update 1116";
            this.B1116.UseVisualStyleBackColor = true;
            this.B1116.Click += new System.EventHandler(this.B1116_Click);
            // 
            // B1115
            // 
            this.B1115.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1115.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1115.FlatAppearance.BorderSize = 5;
            this.B1115.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1115.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1115.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1115.Location = new System.Drawing.Point(20, 284);
            this.B1115.Name = "B1115";
            this.B1115.Size = new System.Drawing.Size(160, 38);
            this.B1115.TabIndex = 41;
            this.B1115.TabStop = false;
            this.B1115.Text = "Update 1115";
            this.B1115.UseVisualStyleBackColor = true;
            this.B1115.Click += new System.EventHandler(this.B1115_Click);
            // 
            // B1114
            // 
            this.B1114.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1114.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1114.FlatAppearance.BorderSize = 5;
            this.B1114.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1114.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1114.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1114.Location = new System.Drawing.Point(20, 240);
            this.B1114.Name = "B1114";
            this.B1114.Size = new System.Drawing.Size(160, 38);
            this.B1114.TabIndex = 41;
            this.B1114.TabStop = false;
            this.B1114.Text = "Update 1114";
            this.B1114.UseVisualStyleBackColor = true;
            this.B1114.Click += new System.EventHandler(this.B1114_Click);
            // 
            // B1113
            // 
            this.B1113.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1113.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1113.FlatAppearance.BorderSize = 5;
            this.B1113.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1113.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1113.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1113.Location = new System.Drawing.Point(20, 196);
            this.B1113.Name = "B1113";
            this.B1113.Size = new System.Drawing.Size(160, 38);
            this.B1113.TabIndex = 41;
            this.B1113.TabStop = false;
            this.B1113.Text = "Update 1113";
            this.B1113.UseVisualStyleBackColor = true;
            this.B1113.Click += new System.EventHandler(this.B1113_Click);
            // 
            // B1112
            // 
            this.B1112.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1112.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1112.FlatAppearance.BorderSize = 5;
            this.B1112.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1112.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1112.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1112.Location = new System.Drawing.Point(20, 152);
            this.B1112.Name = "B1112";
            this.B1112.Size = new System.Drawing.Size(160, 38);
            this.B1112.TabIndex = 41;
            this.B1112.TabStop = false;
            this.B1112.Text = "Update 1112";
            this.B1112.UseVisualStyleBackColor = true;
            this.B1112.Click += new System.EventHandler(this.B1112_Click);
            // 
            // B1111
            // 
            this.B1111.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1111.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1111.FlatAppearance.BorderSize = 5;
            this.B1111.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1111.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1111.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1111.Location = new System.Drawing.Point(20, 108);
            this.B1111.Name = "B1111";
            this.B1111.Size = new System.Drawing.Size(160, 38);
            this.B1111.TabIndex = 41;
            this.B1111.TabStop = false;
            this.B1111.Text = "Update 1111";
            this.B1111.UseVisualStyleBackColor = true;
            this.B1111.Click += new System.EventHandler(this.B1111_Click);
            // 
            // B1110
            // 
            this.B1110.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1110.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1110.FlatAppearance.BorderSize = 5;
            this.B1110.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1110.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1110.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1110.Location = new System.Drawing.Point(20, 64);
            this.B1110.Name = "B1110";
            this.B1110.Size = new System.Drawing.Size(160, 38);
            this.B1110.TabIndex = 41;
            this.B1110.TabStop = false;
            this.B1110.Text = "Update 1110";
            this.B1110.UseVisualStyleBackColor = true;
            this.B1110.Click += new System.EventHandler(this.B1110_Click);
            // 
            // B1172
            // 
            this.B1172.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1172.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1172.FlatAppearance.BorderSize = 5;
            this.B1172.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1172.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1172.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1172.Location = new System.Drawing.Point(20, 152);
            this.B1172.Name = "B1172";
            this.B1172.Size = new System.Drawing.Size(160, 38);
            this.B1172.TabIndex = 41;
            this.B1172.TabStop = false;
            this.B1172.Text = "Update 1172";
            this.B1172.UseVisualStyleBackColor = true;
            this.B1172.Click += new System.EventHandler(this.B1172_Click);
            // 
            // B1171
            // 
            this.B1171.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1171.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1171.FlatAppearance.BorderSize = 5;
            this.B1171.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1171.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1171.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1171.Location = new System.Drawing.Point(20, 108);
            this.B1171.Name = "B1171";
            this.B1171.Size = new System.Drawing.Size(160, 38);
            this.B1171.TabIndex = 41;
            this.B1171.TabStop = false;
            this.B1171.Text = "Update 1171";
            this.B1171.UseVisualStyleBackColor = true;
            this.B1171.Click += new System.EventHandler(this.B1171_Click);
            // 
            // B1170
            // 
            this.B1170.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1170.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1170.FlatAppearance.BorderSize = 5;
            this.B1170.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1170.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1170.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1170.Location = new System.Drawing.Point(20, 64);
            this.B1170.Name = "B1170";
            this.B1170.Size = new System.Drawing.Size(160, 38);
            this.B1170.TabIndex = 41;
            this.B1170.TabStop = false;
            this.B1170.Text = "Update 1170";
            this.B1170.UseVisualStyleBackColor = true;
            this.B1170.Click += new System.EventHandler(this.B1170_Click);
            // 
            // B1169
            // 
            this.B1169.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1169.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1169.FlatAppearance.BorderSize = 5;
            this.B1169.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1169.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1169.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1169.Location = new System.Drawing.Point(20, 20);
            this.B1169.Name = "B1169";
            this.B1169.Size = new System.Drawing.Size(160, 38);
            this.B1169.TabIndex = 41;
            this.B1169.TabStop = false;
            this.B1169.Text = "Update 1169";
            this.B1169.UseVisualStyleBackColor = true;
            this.B1169.Click += new System.EventHandler(this.B1169_Click);
            // 
            // B1168
            // 
            this.B1168.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1168.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1168.FlatAppearance.BorderSize = 5;
            this.B1168.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1168.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1168.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1168.Location = new System.Drawing.Point(20, 504);
            this.B1168.Name = "B1168";
            this.B1168.Size = new System.Drawing.Size(160, 38);
            this.B1168.TabIndex = 41;
            this.B1168.TabStop = false;
            this.B1168.Text = "Update 1168";
            this.B1168.UseVisualStyleBackColor = true;
            this.B1168.Click += new System.EventHandler(this.B1168_Click);
            // 
            // B1167
            // 
            this.B1167.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1167.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1167.FlatAppearance.BorderSize = 5;
            this.B1167.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1167.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1167.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1167.Location = new System.Drawing.Point(20, 460);
            this.B1167.Name = "B1167";
            this.B1167.Size = new System.Drawing.Size(160, 38);
            this.B1167.TabIndex = 41;
            this.B1167.TabStop = false;
            this.B1167.Text = "Update 1167";
            this.B1167.UseVisualStyleBackColor = true;
            this.B1167.Click += new System.EventHandler(this.B1167_Click);
            // 
            // B1166
            // 
            this.B1166.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1166.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1166.FlatAppearance.BorderSize = 5;
            this.B1166.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1166.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1166.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1166.Location = new System.Drawing.Point(20, 416);
            this.B1166.Name = "B1166";
            this.B1166.Size = new System.Drawing.Size(160, 38);
            this.B1166.TabIndex = 41;
            this.B1166.TabStop = false;
            this.B1166.Text = "Update 1166";
            this.B1166.UseVisualStyleBackColor = true;
            this.B1166.Click += new System.EventHandler(this.B1166_Click);
            // 
            // B1165
            // 
            this.B1165.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1165.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1165.FlatAppearance.BorderSize = 5;
            this.B1165.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1165.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1165.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1165.Location = new System.Drawing.Point(20, 372);
            this.B1165.Name = "B1165";
            this.B1165.Size = new System.Drawing.Size(160, 38);
            this.B1165.TabIndex = 41;
            this.B1165.TabStop = false;
            this.B1165.Text = "Update 1165";
            this.B1165.UseVisualStyleBackColor = true;
            this.B1165.Click += new System.EventHandler(this.B1165_Click);
            // 
            // B1164
            // 
            this.B1164.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1164.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1164.FlatAppearance.BorderSize = 5;
            this.B1164.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1164.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1164.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1164.Location = new System.Drawing.Point(20, 328);
            this.B1164.Name = "B1164";
            this.B1164.Size = new System.Drawing.Size(160, 38);
            this.B1164.TabIndex = 41;
            this.B1164.TabStop = false;
            this.B1164.Text = "Update 1164";
            this.B1164.UseVisualStyleBackColor = true;
            this.B1164.Click += new System.EventHandler(this.B1164_Click);
            // 
            // B1163
            // 
            this.B1163.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1163.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1163.FlatAppearance.BorderSize = 5;
            this.B1163.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1163.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1163.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1163.Location = new System.Drawing.Point(20, 284);
            this.B1163.Name = "B1163";
            this.B1163.Size = new System.Drawing.Size(160, 38);
            this.B1163.TabIndex = 41;
            this.B1163.TabStop = false;
            this.B1163.Text = "Update 1163";
            this.B1163.UseVisualStyleBackColor = true;
            this.B1163.Click += new System.EventHandler(this.B1163_Click);
            // 
            // B1162
            // 
            this.B1162.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1162.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1162.FlatAppearance.BorderSize = 5;
            this.B1162.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1162.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1162.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1162.Location = new System.Drawing.Point(20, 240);
            this.B1162.Name = "B1162";
            this.B1162.Size = new System.Drawing.Size(160, 38);
            this.B1162.TabIndex = 41;
            this.B1162.TabStop = false;
            this.B1162.Text = "Update 1162";
            this.B1162.UseVisualStyleBackColor = true;
            this.B1162.Click += new System.EventHandler(this.B1162_Click);
            // 
            // B1161
            // 
            this.B1161.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1161.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1161.FlatAppearance.BorderSize = 5;
            this.B1161.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1161.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1161.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1161.Location = new System.Drawing.Point(20, 196);
            this.B1161.Name = "B1161";
            this.B1161.Size = new System.Drawing.Size(160, 38);
            this.B1161.TabIndex = 41;
            this.B1161.TabStop = false;
            this.B1161.Text = "Update 1161";
            this.B1161.UseVisualStyleBackColor = true;
            this.B1161.Click += new System.EventHandler(this.B1161_Click);
            // 
            // B1160
            // 
            this.B1160.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1160.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1160.FlatAppearance.BorderSize = 5;
            this.B1160.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1160.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1160.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1160.Location = new System.Drawing.Point(20, 152);
            this.B1160.Name = "B1160";
            this.B1160.Size = new System.Drawing.Size(160, 38);
            this.B1160.TabIndex = 41;
            this.B1160.TabStop = false;
            this.B1160.Text = "Update 1160";
            this.B1160.UseVisualStyleBackColor = true;
            this.B1160.Click += new System.EventHandler(this.B1160_Click);
            // 
            // B1159
            // 
            this.B1159.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1159.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1159.FlatAppearance.BorderSize = 5;
            this.B1159.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1159.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1159.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1159.Location = new System.Drawing.Point(20, 108);
            this.B1159.Name = "B1159";
            this.B1159.Size = new System.Drawing.Size(160, 38);
            this.B1159.TabIndex = 41;
            this.B1159.TabStop = false;
            this.B1159.Text = "Update 1159";
            this.B1159.UseVisualStyleBackColor = true;
            this.B1159.Click += new System.EventHandler(this.B1159_Click);
            // 
            // B1158
            // 
            this.B1158.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1158.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1158.FlatAppearance.BorderSize = 5;
            this.B1158.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1158.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1158.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1158.Location = new System.Drawing.Point(20, 64);
            this.B1158.Name = "B1158";
            this.B1158.Size = new System.Drawing.Size(160, 38);
            this.B1158.TabIndex = 41;
            this.B1158.TabStop = false;
            this.B1158.Text = "Update 1158";
            this.B1158.UseVisualStyleBackColor = true;
            this.B1158.Click += new System.EventHandler(this.B1158_Click);
            // 
            // B1157
            // 
            this.B1157.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1157.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1157.FlatAppearance.BorderSize = 5;
            this.B1157.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1157.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1157.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1157.Location = new System.Drawing.Point(20, 20);
            this.B1157.Name = "B1157";
            this.B1157.Size = new System.Drawing.Size(160, 38);
            this.B1157.TabIndex = 41;
            this.B1157.TabStop = false;
            this.B1157.Text = "Update 1157";
            this.B1157.UseVisualStyleBackColor = true;
            this.B1157.Click += new System.EventHandler(this.B1157_Click);
            // 
            // B1156
            // 
            this.B1156.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1156.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1156.FlatAppearance.BorderSize = 5;
            this.B1156.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1156.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1156.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1156.Location = new System.Drawing.Point(20, 504);
            this.B1156.Name = "B1156";
            this.B1156.Size = new System.Drawing.Size(160, 38);
            this.B1156.TabIndex = 41;
            this.B1156.TabStop = false;
            this.B1156.Text = "Update 1156";
            this.B1156.UseVisualStyleBackColor = true;
            this.B1156.Click += new System.EventHandler(this.B1156_Click);
            // 
            // B1155
            // 
            this.B1155.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1155.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1155.FlatAppearance.BorderSize = 5;
            this.B1155.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1155.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1155.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1155.Location = new System.Drawing.Point(20, 460);
            this.B1155.Name = "B1155";
            this.B1155.Size = new System.Drawing.Size(160, 38);
            this.B1155.TabIndex = 41;
            this.B1155.TabStop = false;
            this.B1155.Text = "Update 1155";
            this.B1155.UseVisualStyleBackColor = true;
            this.B1155.Click += new System.EventHandler(this.B1155_Click);
            // 
            // B1154
            // 
            this.B1154.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1154.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1154.FlatAppearance.BorderSize = 5;
            this.B1154.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1154.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1154.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1154.Location = new System.Drawing.Point(20, 416);
            this.B1154.Name = "B1154";
            this.B1154.Size = new System.Drawing.Size(160, 38);
            this.B1154.TabIndex = 41;
            this.B1154.TabStop = false;
            this.B1154.Text = "Update 1154";
            this.B1154.UseVisualStyleBackColor = true;
            this.B1154.Click += new System.EventHandler(this.B1154_Click);
            // 
            // B1153
            // 
            this.B1153.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1153.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1153.FlatAppearance.BorderSize = 5;
            this.B1153.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1153.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1153.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1153.Location = new System.Drawing.Point(20, 372);
            this.B1153.Name = "B1153";
            this.B1153.Size = new System.Drawing.Size(160, 38);
            this.B1153.TabIndex = 41;
            this.B1153.TabStop = false;
            this.B1153.Text = "Update 1153";
            this.B1153.UseVisualStyleBackColor = true;
            this.B1153.Click += new System.EventHandler(this.B1153_Click);
            // 
            // B1152
            // 
            this.B1152.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1152.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1152.FlatAppearance.BorderSize = 5;
            this.B1152.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1152.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1152.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1152.Location = new System.Drawing.Point(20, 328);
            this.B1152.Name = "B1152";
            this.B1152.Size = new System.Drawing.Size(160, 38);
            this.B1152.TabIndex = 41;
            this.B1152.TabStop = false;
            this.B1152.Text = "Update 1152";
            this.B1152.UseVisualStyleBackColor = true;
            this.B1152.Click += new System.EventHandler(this.B1152_Click);
            // 
            // B1151
            // 
            this.B1151.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1151.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1151.FlatAppearance.BorderSize = 5;
            this.B1151.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1151.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1151.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1151.Location = new System.Drawing.Point(20, 284);
            this.B1151.Name = "B1151";
            this.B1151.Size = new System.Drawing.Size(160, 38);
            this.B1151.TabIndex = 41;
            this.B1151.TabStop = false;
            this.B1151.Text = "Update 1151";
            this.B1151.UseVisualStyleBackColor = true;
            this.B1151.Click += new System.EventHandler(this.B1151_Click);
            // 
            // B1150
            // 
            this.B1150.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1150.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1150.FlatAppearance.BorderSize = 5;
            this.B1150.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1150.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1150.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1150.Location = new System.Drawing.Point(20, 240);
            this.B1150.Name = "B1150";
            this.B1150.Size = new System.Drawing.Size(160, 38);
            this.B1150.TabIndex = 41;
            this.B1150.TabStop = false;
            this.B1150.Text = "Update 1150";
            this.B1150.UseVisualStyleBackColor = true;
            this.B1150.Click += new System.EventHandler(this.B1150_Click);
            // 
            // B1149
            // 
            this.B1149.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1149.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1149.FlatAppearance.BorderSize = 5;
            this.B1149.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1149.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1149.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1149.Location = new System.Drawing.Point(20, 196);
            this.B1149.Name = "B1149";
            this.B1149.Size = new System.Drawing.Size(160, 38);
            this.B1149.TabIndex = 41;
            this.B1149.TabStop = false;
            this.B1149.Text = "Update 1149";
            this.B1149.UseVisualStyleBackColor = true;
            this.B1149.Click += new System.EventHandler(this.B1149_Click);
            // 
            // B1148
            // 
            this.B1148.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1148.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1148.FlatAppearance.BorderSize = 5;
            this.B1148.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1148.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1148.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1148.Location = new System.Drawing.Point(20, 152);
            this.B1148.Name = "B1148";
            this.B1148.Size = new System.Drawing.Size(160, 38);
            this.B1148.TabIndex = 41;
            this.B1148.TabStop = false;
            this.B1148.Text = "Update 1148";
            this.B1148.UseVisualStyleBackColor = true;
            this.B1148.Click += new System.EventHandler(this.B1148_Click);
            // 
            // B1147
            // 
            this.B1147.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1147.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1147.FlatAppearance.BorderSize = 5;
            this.B1147.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1147.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1147.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1147.Location = new System.Drawing.Point(20, 108);
            this.B1147.Name = "B1147";
            this.B1147.Size = new System.Drawing.Size(160, 38);
            this.B1147.TabIndex = 41;
            this.B1147.TabStop = false;
            this.B1147.Text = "Update 1147";
            this.B1147.UseVisualStyleBackColor = true;
            this.B1147.Click += new System.EventHandler(this.B1147_Click);
            // 
            // B1146
            // 
            this.B1146.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1146.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1146.FlatAppearance.BorderSize = 5;
            this.B1146.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1146.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1146.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1146.Location = new System.Drawing.Point(20, 64);
            this.B1146.Name = "B1146";
            this.B1146.Size = new System.Drawing.Size(160, 38);
            this.B1146.TabIndex = 41;
            this.B1146.TabStop = false;
            this.B1146.Text = "Update 1146";
            this.B1146.UseVisualStyleBackColor = true;
            this.B1146.Click += new System.EventHandler(this.B1146_Click);
            // 
            // B1145
            // 
            this.B1145.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1145.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1145.FlatAppearance.BorderSize = 5;
            this.B1145.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1145.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1145.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1145.Location = new System.Drawing.Point(20, 20);
            this.B1145.Name = "B1145";
            this.B1145.Size = new System.Drawing.Size(160, 38);
            this.B1145.TabIndex = 41;
            this.B1145.TabStop = false;
            this.B1145.Text = "Update 1145";
            this.B1145.UseVisualStyleBackColor = true;
            this.B1145.Click += new System.EventHandler(this.B1145_Click);
            // 
            // B1144
            // 
            this.B1144.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1144.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1144.FlatAppearance.BorderSize = 5;
            this.B1144.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1144.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1144.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1144.Location = new System.Drawing.Point(20, 504);
            this.B1144.Name = "B1144";
            this.B1144.Size = new System.Drawing.Size(160, 38);
            this.B1144.TabIndex = 41;
            this.B1144.TabStop = false;
            this.B1144.Text = "Update 1144";
            this.B1144.UseVisualStyleBackColor = true;
            this.B1144.Click += new System.EventHandler(this.B1144_Click);
            // 
            // B1143
            // 
            this.B1143.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1143.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1143.FlatAppearance.BorderSize = 5;
            this.B1143.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1143.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1143.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1143.Location = new System.Drawing.Point(20, 460);
            this.B1143.Name = "B1143";
            this.B1143.Size = new System.Drawing.Size(160, 38);
            this.B1143.TabIndex = 41;
            this.B1143.TabStop = false;
            this.B1143.Text = "Update 1143";
            this.B1143.UseVisualStyleBackColor = true;
            this.B1143.Click += new System.EventHandler(this.B1143_Click);
            // 
            // B1142
            // 
            this.B1142.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1142.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1142.FlatAppearance.BorderSize = 5;
            this.B1142.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1142.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1142.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1142.Location = new System.Drawing.Point(20, 416);
            this.B1142.Name = "B1142";
            this.B1142.Size = new System.Drawing.Size(160, 38);
            this.B1142.TabIndex = 41;
            this.B1142.TabStop = false;
            this.B1142.Text = "Update 1142";
            this.B1142.UseVisualStyleBackColor = true;
            this.B1142.Click += new System.EventHandler(this.B1142_Click);
            // 
            // B1141
            // 
            this.B1141.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1141.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1141.FlatAppearance.BorderSize = 5;
            this.B1141.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1141.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1141.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1141.Location = new System.Drawing.Point(20, 372);
            this.B1141.Name = "B1141";
            this.B1141.Size = new System.Drawing.Size(160, 38);
            this.B1141.TabIndex = 41;
            this.B1141.TabStop = false;
            this.B1141.Text = "Update 1141";
            this.B1141.UseVisualStyleBackColor = true;
            this.B1141.Click += new System.EventHandler(this.B1141_Click);
            // 
            // B1140
            // 
            this.B1140.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1140.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1140.FlatAppearance.BorderSize = 5;
            this.B1140.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1140.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1140.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1140.Location = new System.Drawing.Point(20, 328);
            this.B1140.Name = "B1140";
            this.B1140.Size = new System.Drawing.Size(160, 38);
            this.B1140.TabIndex = 41;
            this.B1140.TabStop = false;
            this.B1140.Text = "Update 1140";
            this.B1140.UseVisualStyleBackColor = true;
            this.B1140.Click += new System.EventHandler(this.B1140_Click);
            // 
            // B1139
            // 
            this.B1139.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1139.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1139.FlatAppearance.BorderSize = 5;
            this.B1139.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1139.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1139.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1139.Location = new System.Drawing.Point(20, 284);
            this.B1139.Name = "B1139";
            this.B1139.Size = new System.Drawing.Size(160, 38);
            this.B1139.TabIndex = 41;
            this.B1139.TabStop = false;
            this.B1139.Text = "Update 1139";
            this.B1139.UseVisualStyleBackColor = true;
            this.B1139.Click += new System.EventHandler(this.B1139_Click);
            // 
            // B1138
            // 
            this.B1138.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1138.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1138.FlatAppearance.BorderSize = 5;
            this.B1138.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1138.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1138.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1138.Location = new System.Drawing.Point(20, 240);
            this.B1138.Name = "B1138";
            this.B1138.Size = new System.Drawing.Size(160, 38);
            this.B1138.TabIndex = 41;
            this.B1138.TabStop = false;
            this.B1138.Text = "Update 1138";
            this.B1138.UseVisualStyleBackColor = true;
            this.B1138.Click += new System.EventHandler(this.B1138_Click);
            // 
            // B1137
            // 
            this.B1137.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1137.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1137.FlatAppearance.BorderSize = 5;
            this.B1137.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1137.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1137.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1137.Location = new System.Drawing.Point(20, 196);
            this.B1137.Name = "B1137";
            this.B1137.Size = new System.Drawing.Size(160, 38);
            this.B1137.TabIndex = 41;
            this.B1137.TabStop = false;
            this.B1137.Text = "Update 1137";
            this.B1137.UseVisualStyleBackColor = true;
            this.B1137.Click += new System.EventHandler(this.B1137_Click);
            // 
            // B1136
            // 
            this.B1136.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1136.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1136.FlatAppearance.BorderSize = 5;
            this.B1136.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1136.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1136.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1136.Location = new System.Drawing.Point(20, 152);
            this.B1136.Name = "B1136";
            this.B1136.Size = new System.Drawing.Size(160, 38);
            this.B1136.TabIndex = 41;
            this.B1136.TabStop = false;
            this.B1136.Text = "Update 1136";
            this.B1136.UseVisualStyleBackColor = true;
            this.B1136.Click += new System.EventHandler(this.B1136_Click);
            // 
            // B1135
            // 
            this.B1135.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1135.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1135.FlatAppearance.BorderSize = 5;
            this.B1135.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1135.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1135.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1135.Location = new System.Drawing.Point(20, 108);
            this.B1135.Name = "B1135";
            this.B1135.Size = new System.Drawing.Size(160, 38);
            this.B1135.TabIndex = 41;
            this.B1135.TabStop = false;
            this.B1135.Text = "Update 1135";
            this.B1135.UseVisualStyleBackColor = true;
            this.B1135.Click += new System.EventHandler(this.B1135_Click);
            // 
            // B1134
            // 
            this.B1134.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1134.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1134.FlatAppearance.BorderSize = 5;
            this.B1134.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1134.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1134.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1134.Location = new System.Drawing.Point(20, 64);
            this.B1134.Name = "B1134";
            this.B1134.Size = new System.Drawing.Size(160, 38);
            this.B1134.TabIndex = 41;
            this.B1134.TabStop = false;
            this.B1134.Text = "Update 1134";
            this.B1134.UseVisualStyleBackColor = true;
            this.B1134.Click += new System.EventHandler(this.B1134_Click);
            // 
            // B1133
            // 
            this.B1133.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1133.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1133.FlatAppearance.BorderSize = 5;
            this.B1133.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1133.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1133.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1133.Location = new System.Drawing.Point(20, 20);
            this.B1133.Name = "B1133";
            this.B1133.Size = new System.Drawing.Size(160, 38);
            this.B1133.TabIndex = 41;
            this.B1133.TabStop = false;
            this.B1133.Text = "Update 1133";
            this.B1133.UseVisualStyleBackColor = true;
            this.B1133.Click += new System.EventHandler(this.B1133_Click);
            // 
            // B1132
            // 
            this.B1132.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1132.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1132.FlatAppearance.BorderSize = 5;
            this.B1132.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1132.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1132.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1132.Location = new System.Drawing.Point(20, 504);
            this.B1132.Name = "B1132";
            this.B1132.Size = new System.Drawing.Size(160, 38);
            this.B1132.TabIndex = 41;
            this.B1132.TabStop = false;
            this.B1132.Text = "Update 1132";
            this.B1132.UseVisualStyleBackColor = true;
            this.B1132.Click += new System.EventHandler(this.B1132_Click);
            // 
            // B1131
            // 
            this.B1131.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1131.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1131.FlatAppearance.BorderSize = 5;
            this.B1131.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1131.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1131.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1131.Location = new System.Drawing.Point(20, 460);
            this.B1131.Name = "B1131";
            this.B1131.Size = new System.Drawing.Size(160, 38);
            this.B1131.TabIndex = 41;
            this.B1131.TabStop = false;
            this.B1131.Text = "Update 1131";
            this.B1131.UseVisualStyleBackColor = true;
            this.B1131.Click += new System.EventHandler(this.B1131_Click);
            // 
            // B1130
            // 
            this.B1130.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1130.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1130.FlatAppearance.BorderSize = 5;
            this.B1130.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1130.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1130.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1130.Location = new System.Drawing.Point(20, 416);
            this.B1130.Name = "B1130";
            this.B1130.Size = new System.Drawing.Size(160, 38);
            this.B1130.TabIndex = 41;
            this.B1130.TabStop = false;
            this.B1130.Text = "Update 1130";
            this.B1130.UseVisualStyleBackColor = true;
            this.B1130.Click += new System.EventHandler(this.B1130_Click);
            // 
            // B1129
            // 
            this.B1129.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1129.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1129.FlatAppearance.BorderSize = 5;
            this.B1129.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1129.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1129.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1129.Location = new System.Drawing.Point(20, 372);
            this.B1129.Name = "B1129";
            this.B1129.Size = new System.Drawing.Size(160, 38);
            this.B1129.TabIndex = 41;
            this.B1129.TabStop = false;
            this.B1129.Text = "Update 1129";
            this.B1129.UseVisualStyleBackColor = true;
            this.B1129.Click += new System.EventHandler(this.B1129_Click);
            // 
            // B1128
            // 
            this.B1128.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1128.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1128.FlatAppearance.BorderSize = 5;
            this.B1128.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1128.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1128.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1128.Location = new System.Drawing.Point(20, 328);
            this.B1128.Name = "B1128";
            this.B1128.Size = new System.Drawing.Size(160, 38);
            this.B1128.TabIndex = 41;
            this.B1128.TabStop = false;
            this.B1128.Text = "Update 1128";
            this.B1128.UseVisualStyleBackColor = true;
            this.B1128.Click += new System.EventHandler(this.B1128_Click);
            // 
            // B1127
            // 
            this.B1127.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1127.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1127.FlatAppearance.BorderSize = 5;
            this.B1127.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1127.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1127.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1127.Location = new System.Drawing.Point(20, 284);
            this.B1127.Name = "B1127";
            this.B1127.Size = new System.Drawing.Size(160, 38);
            this.B1127.TabIndex = 41;
            this.B1127.TabStop = false;
            this.B1127.Text = "Update 1127";
            this.B1127.UseVisualStyleBackColor = true;
            this.B1127.Click += new System.EventHandler(this.B1127_Click);
            // 
            // B1126
            // 
            this.B1126.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1126.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1126.FlatAppearance.BorderSize = 5;
            this.B1126.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1126.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1126.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1126.Location = new System.Drawing.Point(20, 240);
            this.B1126.Name = "B1126";
            this.B1126.Size = new System.Drawing.Size(160, 38);
            this.B1126.TabIndex = 41;
            this.B1126.TabStop = false;
            this.B1126.Text = "Update 1126";
            this.B1126.UseVisualStyleBackColor = true;
            this.B1126.Click += new System.EventHandler(this.B1126_Click);
            // 
            // B1125
            // 
            this.B1125.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1125.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1125.FlatAppearance.BorderSize = 5;
            this.B1125.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1125.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1125.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1125.Location = new System.Drawing.Point(20, 196);
            this.B1125.Name = "B1125";
            this.B1125.Size = new System.Drawing.Size(160, 38);
            this.B1125.TabIndex = 41;
            this.B1125.TabStop = false;
            this.B1125.Text = "Update 1125";
            this.B1125.UseVisualStyleBackColor = true;
            this.B1125.Click += new System.EventHandler(this.B1125_Click);
            // 
            // B1124
            // 
            this.B1124.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1124.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1124.FlatAppearance.BorderSize = 5;
            this.B1124.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1124.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1124.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1124.Location = new System.Drawing.Point(20, 152);
            this.B1124.Name = "B1124";
            this.B1124.Size = new System.Drawing.Size(160, 38);
            this.B1124.TabIndex = 41;
            this.B1124.TabStop = false;
            this.B1124.Text = "Update 1124";
            this.B1124.UseVisualStyleBackColor = true;
            this.B1124.Click += new System.EventHandler(this.B1124_Click);
            // 
            // B1123
            // 
            this.B1123.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1123.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1123.FlatAppearance.BorderSize = 5;
            this.B1123.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1123.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1123.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1123.Location = new System.Drawing.Point(20, 108);
            this.B1123.Name = "B1123";
            this.B1123.Size = new System.Drawing.Size(160, 38);
            this.B1123.TabIndex = 41;
            this.B1123.TabStop = false;
            this.B1123.Text = "Update 1123";
            this.B1123.UseVisualStyleBackColor = true;
            this.B1123.Click += new System.EventHandler(this.B1123_Click);
            // 
            // B1122
            // 
            this.B1122.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1122.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1122.FlatAppearance.BorderSize = 5;
            this.B1122.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1122.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1122.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1122.Location = new System.Drawing.Point(20, 64);
            this.B1122.Name = "B1122";
            this.B1122.Size = new System.Drawing.Size(160, 38);
            this.B1122.TabIndex = 41;
            this.B1122.TabStop = false;
            this.B1122.Text = "Update 1122";
            this.B1122.UseVisualStyleBackColor = true;
            this.B1122.Click += new System.EventHandler(this.B1122_Click);
            // 
            // B1121
            // 
            this.B1121.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1121.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1121.FlatAppearance.BorderSize = 5;
            this.B1121.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1121.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1121.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1121.Location = new System.Drawing.Point(20, 20);
            this.B1121.Name = "B1121";
            this.B1121.Size = new System.Drawing.Size(160, 38);
            this.B1121.TabIndex = 41;
            this.B1121.TabStop = false;
            this.B1121.Text = "Update 1121";
            this.B1121.UseVisualStyleBackColor = true;
            this.B1121.Click += new System.EventHandler(this.B1121_Click);
            // 
            // B1109
            // 
            this.B1109.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1109.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1109.FlatAppearance.BorderSize = 5;
            this.B1109.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1109.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1109.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1109.Location = new System.Drawing.Point(20, 20);
            this.B1109.Name = "B1109";
            this.B1109.Size = new System.Drawing.Size(160, 38);
            this.B1109.TabIndex = 41;
            this.B1109.TabStop = false;
            this.B1109.Text = "Update 1109";
            this.B1109.UseVisualStyleBackColor = true;
            this.B1109.Click += new System.EventHandler(this.B1109_Click);
            // 
            // B1097
            // 
            this.B1097.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1097.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1097.FlatAppearance.BorderSize = 5;
            this.B1097.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1097.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1097.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1097.Location = new System.Drawing.Point(20, 20);
            this.B1097.Name = "B1097";
            this.B1097.Size = new System.Drawing.Size(160, 38);
            this.B1097.TabIndex = 41;
            this.B1097.TabStop = false;
            this.B1097.Text = "Update 1097";
            this.B1097.UseVisualStyleBackColor = true;
            this.B1097.Click += new System.EventHandler(this.B1097_Click);
            // 
            // B1085
            // 
            this.B1085.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1085.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1085.FlatAppearance.BorderSize = 5;
            this.B1085.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1085.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1085.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1085.Location = new System.Drawing.Point(20, 20);
            this.B1085.Name = "B1085";
            this.B1085.Size = new System.Drawing.Size(160, 38);
            this.B1085.TabIndex = 41;
            this.B1085.TabStop = false;
            this.B1085.Text = "Update 1085";
            this.B1085.UseVisualStyleBackColor = true;
            this.B1085.Click += new System.EventHandler(this.B1085_Click);
            // 
            // B1072
            // 
            this.B1072.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1072.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1072.FlatAppearance.BorderSize = 5;
            this.B1072.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1072.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1072.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1072.Location = new System.Drawing.Point(20, 504);
            this.B1072.Name = "B1072";
            this.B1072.Size = new System.Drawing.Size(160, 38);
            this.B1072.TabIndex = 41;
            this.B1072.TabStop = false;
            this.B1072.Text = "Update 1072";
            this.B1072.UseVisualStyleBackColor = true;
            this.B1072.Click += new System.EventHandler(this.B1072_Click);
            // 
            // B1071
            // 
            this.B1071.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1071.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1071.FlatAppearance.BorderSize = 5;
            this.B1071.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1071.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1071.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1071.Location = new System.Drawing.Point(20, 460);
            this.B1071.Name = "B1071";
            this.B1071.Size = new System.Drawing.Size(160, 38);
            this.B1071.TabIndex = 41;
            this.B1071.TabStop = false;
            this.B1071.Text = "Update 1071";
            this.B1071.UseVisualStyleBackColor = true;
            this.B1071.Click += new System.EventHandler(this.B1071_Click);
            // 
            // B1070
            // 
            this.B1070.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1070.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1070.FlatAppearance.BorderSize = 5;
            this.B1070.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1070.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1070.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1070.Location = new System.Drawing.Point(20, 416);
            this.B1070.Name = "B1070";
            this.B1070.Size = new System.Drawing.Size(160, 38);
            this.B1070.TabIndex = 41;
            this.B1070.TabStop = false;
            this.B1070.Text = "Update 1070";
            this.B1070.UseVisualStyleBackColor = true;
            this.B1070.Click += new System.EventHandler(this.B1070_Click);
            // 
            // B1069
            // 
            this.B1069.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1069.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1069.FlatAppearance.BorderSize = 5;
            this.B1069.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1069.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1069.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1069.Location = new System.Drawing.Point(20, 372);
            this.B1069.Name = "B1069";
            this.B1069.Size = new System.Drawing.Size(160, 38);
            this.B1069.TabIndex = 41;
            this.B1069.TabStop = false;
            this.B1069.Text = "Update 1069";
            this.B1069.UseVisualStyleBackColor = true;
            this.B1069.Click += new System.EventHandler(this.B1069_Click);
            // 
            // B1068
            // 
            this.B1068.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1068.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1068.FlatAppearance.BorderSize = 5;
            this.B1068.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1068.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1068.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1068.Location = new System.Drawing.Point(20, 328);
            this.B1068.Name = "B1068";
            this.B1068.Size = new System.Drawing.Size(160, 38);
            this.B1068.TabIndex = 41;
            this.B1068.TabStop = false;
            this.B1068.Text = "Update 1068";
            this.B1068.UseVisualStyleBackColor = true;
            this.B1068.Click += new System.EventHandler(this.B1068_Click);
            // 
            // B1067
            // 
            this.B1067.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1067.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1067.FlatAppearance.BorderSize = 5;
            this.B1067.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1067.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1067.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1067.Location = new System.Drawing.Point(20, 284);
            this.B1067.Name = "B1067";
            this.B1067.Size = new System.Drawing.Size(160, 38);
            this.B1067.TabIndex = 41;
            this.B1067.TabStop = false;
            this.B1067.Text = "Update 1067";
            this.B1067.UseVisualStyleBackColor = true;
            this.B1067.Click += new System.EventHandler(this.B1067_Click);
            // 
            // B1066
            // 
            this.B1066.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1066.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1066.FlatAppearance.BorderSize = 5;
            this.B1066.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1066.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1066.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1066.Location = new System.Drawing.Point(20, 240);
            this.B1066.Name = "B1066";
            this.B1066.Size = new System.Drawing.Size(160, 38);
            this.B1066.TabIndex = 41;
            this.B1066.TabStop = false;
            this.B1066.Text = "Update 1066";
            this.B1066.UseVisualStyleBackColor = true;
            this.B1066.Click += new System.EventHandler(this.B1066_Click);
            // 
            // B1065
            // 
            this.B1065.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1065.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1065.FlatAppearance.BorderSize = 5;
            this.B1065.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1065.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1065.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1065.Location = new System.Drawing.Point(20, 196);
            this.B1065.Name = "B1065";
            this.B1065.Size = new System.Drawing.Size(160, 38);
            this.B1065.TabIndex = 41;
            this.B1065.TabStop = false;
            this.B1065.Text = "Update 1065";
            this.B1065.UseVisualStyleBackColor = true;
            this.B1065.Click += new System.EventHandler(this.B1065_Click);
            // 
            // B1064
            // 
            this.B1064.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1064.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1064.FlatAppearance.BorderSize = 5;
            this.B1064.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1064.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1064.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1064.Location = new System.Drawing.Point(20, 152);
            this.B1064.Name = "B1064";
            this.B1064.Size = new System.Drawing.Size(160, 38);
            this.B1064.TabIndex = 41;
            this.B1064.TabStop = false;
            this.B1064.Text = "Update 1064";
            this.B1064.UseVisualStyleBackColor = true;
            this.B1064.Click += new System.EventHandler(this.B1064_Click);
            // 
            // B1063
            // 
            this.B1063.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1063.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1063.FlatAppearance.BorderSize = 5;
            this.B1063.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1063.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1063.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1063.Location = new System.Drawing.Point(20, 108);
            this.B1063.Name = "B1063";
            this.B1063.Size = new System.Drawing.Size(160, 38);
            this.B1063.TabIndex = 41;
            this.B1063.TabStop = false;
            this.B1063.Text = "Update 1063";
            this.B1063.UseVisualStyleBackColor = true;
            this.B1063.Click += new System.EventHandler(this.B1063_Click);
            // 
            // B1062
            // 
            this.B1062.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1062.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1062.FlatAppearance.BorderSize = 5;
            this.B1062.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1062.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1062.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1062.Location = new System.Drawing.Point(20, 64);
            this.B1062.Name = "B1062";
            this.B1062.Size = new System.Drawing.Size(160, 38);
            this.B1062.TabIndex = 41;
            this.B1062.TabStop = false;
            this.B1062.Text = "Update 1062";
            this.B1062.UseVisualStyleBackColor = true;
            this.B1062.Click += new System.EventHandler(this.B1062_Click);
            // 
            // B1084
            // 
            this.B1084.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1084.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1084.FlatAppearance.BorderSize = 5;
            this.B1084.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1084.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1084.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1084.Location = new System.Drawing.Point(20, 504);
            this.B1084.Name = "B1084";
            this.B1084.Size = new System.Drawing.Size(160, 38);
            this.B1084.TabIndex = 41;
            this.B1084.TabStop = false;
            this.B1084.Text = "Update 1084";
            this.B1084.UseVisualStyleBackColor = true;
            this.B1084.Click += new System.EventHandler(this.B1084_Click);
            // 
            // B1083
            // 
            this.B1083.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1083.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1083.FlatAppearance.BorderSize = 5;
            this.B1083.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1083.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1083.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1083.Location = new System.Drawing.Point(20, 460);
            this.B1083.Name = "B1083";
            this.B1083.Size = new System.Drawing.Size(160, 38);
            this.B1083.TabIndex = 41;
            this.B1083.TabStop = false;
            this.B1083.Text = "Update 1083";
            this.B1083.UseVisualStyleBackColor = true;
            this.B1083.Click += new System.EventHandler(this.B1083_Click);
            // 
            // B1082
            // 
            this.B1082.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1082.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1082.FlatAppearance.BorderSize = 5;
            this.B1082.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1082.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1082.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1082.Location = new System.Drawing.Point(20, 416);
            this.B1082.Name = "B1082";
            this.B1082.Size = new System.Drawing.Size(160, 38);
            this.B1082.TabIndex = 41;
            this.B1082.TabStop = false;
            this.B1082.Text = "Update 1082";
            this.B1082.UseVisualStyleBackColor = true;
            this.B1082.Click += new System.EventHandler(this.B1082_Click);
            // 
            // B1081
            // 
            this.B1081.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1081.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1081.FlatAppearance.BorderSize = 5;
            this.B1081.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1081.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1081.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1081.Location = new System.Drawing.Point(20, 372);
            this.B1081.Name = "B1081";
            this.B1081.Size = new System.Drawing.Size(160, 38);
            this.B1081.TabIndex = 41;
            this.B1081.TabStop = false;
            this.B1081.Text = "Update 1081";
            this.B1081.UseVisualStyleBackColor = true;
            this.B1081.Click += new System.EventHandler(this.B1081_Click);
            // 
            // B1080
            // 
            this.B1080.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1080.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1080.FlatAppearance.BorderSize = 5;
            this.B1080.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1080.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1080.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1080.Location = new System.Drawing.Point(20, 328);
            this.B1080.Name = "B1080";
            this.B1080.Size = new System.Drawing.Size(160, 38);
            this.B1080.TabIndex = 41;
            this.B1080.TabStop = false;
            this.B1080.Text = "Update 1080";
            this.B1080.UseVisualStyleBackColor = true;
            this.B1080.Click += new System.EventHandler(this.B1080_Click);
            // 
            // B1079
            // 
            this.B1079.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1079.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1079.FlatAppearance.BorderSize = 5;
            this.B1079.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1079.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1079.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1079.Location = new System.Drawing.Point(20, 284);
            this.B1079.Name = "B1079";
            this.B1079.Size = new System.Drawing.Size(160, 38);
            this.B1079.TabIndex = 41;
            this.B1079.TabStop = false;
            this.B1079.Text = "Update 1079";
            this.B1079.UseVisualStyleBackColor = true;
            this.B1079.Click += new System.EventHandler(this.B1079_Click);
            // 
            // B1078
            // 
            this.B1078.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1078.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1078.FlatAppearance.BorderSize = 5;
            this.B1078.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1078.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1078.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1078.Location = new System.Drawing.Point(20, 240);
            this.B1078.Name = "B1078";
            this.B1078.Size = new System.Drawing.Size(160, 38);
            this.B1078.TabIndex = 41;
            this.B1078.TabStop = false;
            this.B1078.Text = "Update 1078";
            this.B1078.UseVisualStyleBackColor = true;
            this.B1078.Click += new System.EventHandler(this.B1078_Click);
            // 
            // B1077
            // 
            this.B1077.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1077.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1077.FlatAppearance.BorderSize = 5;
            this.B1077.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1077.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1077.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1077.Location = new System.Drawing.Point(20, 196);
            this.B1077.Name = "B1077";
            this.B1077.Size = new System.Drawing.Size(160, 38);
            this.B1077.TabIndex = 41;
            this.B1077.TabStop = false;
            this.B1077.Text = "Update 1077";
            this.B1077.UseVisualStyleBackColor = true;
            this.B1077.Click += new System.EventHandler(this.B1077_Click);
            // 
            // B1076
            // 
            this.B1076.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1076.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1076.FlatAppearance.BorderSize = 5;
            this.B1076.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1076.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1076.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1076.Location = new System.Drawing.Point(20, 152);
            this.B1076.Name = "B1076";
            this.B1076.Size = new System.Drawing.Size(160, 38);
            this.B1076.TabIndex = 41;
            this.B1076.TabStop = false;
            this.B1076.Text = "Update 1076";
            this.B1076.UseVisualStyleBackColor = true;
            this.B1076.Click += new System.EventHandler(this.B1076_Click);
            // 
            // B1075
            // 
            this.B1075.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1075.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1075.FlatAppearance.BorderSize = 5;
            this.B1075.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1075.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1075.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1075.Location = new System.Drawing.Point(20, 108);
            this.B1075.Name = "B1075";
            this.B1075.Size = new System.Drawing.Size(160, 38);
            this.B1075.TabIndex = 41;
            this.B1075.TabStop = false;
            this.B1075.Text = "Update 1075";
            this.B1075.UseVisualStyleBackColor = true;
            this.B1075.Click += new System.EventHandler(this.B1075_Click);
            // 
            // B1074
            // 
            this.B1074.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1074.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1074.FlatAppearance.BorderSize = 5;
            this.B1074.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1074.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1074.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1074.Location = new System.Drawing.Point(20, 64);
            this.B1074.Name = "B1074";
            this.B1074.Size = new System.Drawing.Size(160, 38);
            this.B1074.TabIndex = 41;
            this.B1074.TabStop = false;
            this.B1074.Text = "Update 1074";
            this.B1074.UseVisualStyleBackColor = true;
            this.B1074.Click += new System.EventHandler(this.B1074_Click);
            // 
            // B1073
            // 
            this.B1073.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1073.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1073.FlatAppearance.BorderSize = 5;
            this.B1073.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1073.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1073.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1073.Location = new System.Drawing.Point(20, 20);
            this.B1073.Name = "B1073";
            this.B1073.Size = new System.Drawing.Size(160, 38);
            this.B1073.TabIndex = 41;
            this.B1073.TabStop = false;
            this.B1073.Text = "Update 1073";
            this.B1073.UseVisualStyleBackColor = true;
            this.B1073.Click += new System.EventHandler(this.B1073_Click);
            // 
            // B1061
            // 
            this.B1061.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1061.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1061.FlatAppearance.BorderSize = 5;
            this.B1061.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1061.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1061.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1061.Location = new System.Drawing.Point(20, 20);
            this.B1061.Name = "B1061";
            this.B1061.Size = new System.Drawing.Size(160, 38);
            this.B1061.TabIndex = 41;
            this.B1061.TabStop = false;
            this.B1061.Text = "Update 1061";
            this.B1061.UseVisualStyleBackColor = true;
            this.B1061.Click += new System.EventHandler(this.B1061_Click);
            // 
            // B1060
            // 
            this.B1060.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1060.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1060.FlatAppearance.BorderSize = 5;
            this.B1060.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1060.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1060.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1060.Location = new System.Drawing.Point(20, 504);
            this.B1060.Name = "B1060";
            this.B1060.Size = new System.Drawing.Size(160, 38);
            this.B1060.TabIndex = 41;
            this.B1060.TabStop = false;
            this.B1060.Text = "Update 1060";
            this.B1060.UseVisualStyleBackColor = true;
            this.B1060.Click += new System.EventHandler(this.B1060_Click);
            // 
            // B1059
            // 
            this.B1059.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1059.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1059.FlatAppearance.BorderSize = 5;
            this.B1059.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1059.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1059.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1059.Location = new System.Drawing.Point(20, 460);
            this.B1059.Name = "B1059";
            this.B1059.Size = new System.Drawing.Size(160, 38);
            this.B1059.TabIndex = 41;
            this.B1059.TabStop = false;
            this.B1059.Text = "Update 1059";
            this.B1059.UseVisualStyleBackColor = true;
            this.B1059.Click += new System.EventHandler(this.B1059_Click);
            // 
            // B1058
            // 
            this.B1058.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1058.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1058.FlatAppearance.BorderSize = 5;
            this.B1058.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1058.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1058.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1058.Location = new System.Drawing.Point(20, 416);
            this.B1058.Name = "B1058";
            this.B1058.Size = new System.Drawing.Size(160, 38);
            this.B1058.TabIndex = 41;
            this.B1058.TabStop = false;
            this.B1058.Text = "Update 1058";
            this.B1058.UseVisualStyleBackColor = true;
            this.B1058.Click += new System.EventHandler(this.B1058_Click);
            // 
            // B1057
            // 
            this.B1057.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1057.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1057.FlatAppearance.BorderSize = 5;
            this.B1057.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1057.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1057.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1057.Location = new System.Drawing.Point(20, 372);
            this.B1057.Name = "B1057";
            this.B1057.Size = new System.Drawing.Size(160, 38);
            this.B1057.TabIndex = 41;
            this.B1057.TabStop = false;
            this.B1057.Text = "Update 1057";
            this.B1057.UseVisualStyleBackColor = true;
            this.B1057.Click += new System.EventHandler(this.B1057_Click);
            // 
            // B1056
            // 
            this.B1056.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1056.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1056.FlatAppearance.BorderSize = 5;
            this.B1056.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1056.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1056.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1056.Location = new System.Drawing.Point(20, 328);
            this.B1056.Name = "B1056";
            this.B1056.Size = new System.Drawing.Size(160, 38);
            this.B1056.TabIndex = 40;
            this.B1056.TabStop = false;
            this.B1056.Text = "Update 1056";
            this.B1056.UseVisualStyleBackColor = true;
            this.B1056.Click += new System.EventHandler(this.B1056_Click);
            // 
            // B1055
            // 
            this.B1055.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1055.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1055.FlatAppearance.BorderSize = 5;
            this.B1055.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1055.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1055.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1055.Location = new System.Drawing.Point(20, 284);
            this.B1055.Name = "B1055";
            this.B1055.Size = new System.Drawing.Size(160, 38);
            this.B1055.TabIndex = 40;
            this.B1055.TabStop = false;
            this.B1055.Text = "Update 1055";
            this.B1055.UseVisualStyleBackColor = true;
            this.B1055.Click += new System.EventHandler(this.B1055_Click);
            // 
            // B1054
            // 
            this.B1054.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1054.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1054.FlatAppearance.BorderSize = 5;
            this.B1054.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1054.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1054.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1054.Location = new System.Drawing.Point(20, 240);
            this.B1054.Name = "B1054";
            this.B1054.Size = new System.Drawing.Size(160, 38);
            this.B1054.TabIndex = 40;
            this.B1054.TabStop = false;
            this.B1054.Text = "Update 1054";
            this.B1054.UseVisualStyleBackColor = true;
            this.B1054.Click += new System.EventHandler(this.B1054_Click);
            // 
            // B1053
            // 
            this.B1053.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1053.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1053.FlatAppearance.BorderSize = 5;
            this.B1053.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1053.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1053.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1053.Location = new System.Drawing.Point(20, 196);
            this.B1053.Name = "B1053";
            this.B1053.Size = new System.Drawing.Size(160, 38);
            this.B1053.TabIndex = 40;
            this.B1053.TabStop = false;
            this.B1053.Text = "Update 1053";
            this.B1053.UseVisualStyleBackColor = true;
            this.B1053.Click += new System.EventHandler(this.B1053_Click);
            // 
            // B1052
            // 
            this.B1052.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1052.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1052.FlatAppearance.BorderSize = 5;
            this.B1052.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1052.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1052.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1052.Location = new System.Drawing.Point(20, 152);
            this.B1052.Name = "B1052";
            this.B1052.Size = new System.Drawing.Size(160, 38);
            this.B1052.TabIndex = 40;
            this.B1052.TabStop = false;
            this.B1052.Text = "Update 1052";
            this.B1052.UseVisualStyleBackColor = true;
            this.B1052.Click += new System.EventHandler(this.B1052_Click);
            // 
            // B1051
            // 
            this.B1051.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1051.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1051.FlatAppearance.BorderSize = 5;
            this.B1051.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1051.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1051.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1051.Location = new System.Drawing.Point(20, 108);
            this.B1051.Name = "B1051";
            this.B1051.Size = new System.Drawing.Size(160, 38);
            this.B1051.TabIndex = 40;
            this.B1051.TabStop = false;
            this.B1051.Text = "Update 1051";
            this.B1051.UseVisualStyleBackColor = true;
            this.B1051.Click += new System.EventHandler(this.B1051_Click);
            // 
            // B1050
            // 
            this.B1050.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1050.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1050.FlatAppearance.BorderSize = 5;
            this.B1050.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1050.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1050.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1050.Location = new System.Drawing.Point(20, 64);
            this.B1050.Name = "B1050";
            this.B1050.Size = new System.Drawing.Size(160, 38);
            this.B1050.TabIndex = 39;
            this.B1050.TabStop = false;
            this.B1050.Text = "Update 1050";
            this.B1050.UseVisualStyleBackColor = true;
            this.B1050.Click += new System.EventHandler(this.B1050_Click);
            // 
            // B1049
            // 
            this.B1049.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1049.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1049.FlatAppearance.BorderSize = 5;
            this.B1049.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1049.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1049.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1049.Location = new System.Drawing.Point(20, 20);
            this.B1049.Name = "B1049";
            this.B1049.Size = new System.Drawing.Size(160, 38);
            this.B1049.TabIndex = 39;
            this.B1049.TabStop = false;
            this.B1049.Text = "Update 1049";
            this.B1049.UseVisualStyleBackColor = true;
            this.B1049.Click += new System.EventHandler(this.B1049_Click);
            // 
            // B1048
            // 
            this.B1048.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1048.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1048.FlatAppearance.BorderSize = 5;
            this.B1048.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1048.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1048.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1048.Location = new System.Drawing.Point(20, 504);
            this.B1048.Name = "B1048";
            this.B1048.Size = new System.Drawing.Size(160, 38);
            this.B1048.TabIndex = 38;
            this.B1048.TabStop = false;
            this.B1048.Text = "Update 1048";
            this.B1048.UseVisualStyleBackColor = true;
            this.B1048.Click += new System.EventHandler(this.B1048_Click);
            // 
            // B1047
            // 
            this.B1047.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1047.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1047.FlatAppearance.BorderSize = 5;
            this.B1047.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1047.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1047.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1047.Location = new System.Drawing.Point(20, 460);
            this.B1047.Name = "B1047";
            this.B1047.Size = new System.Drawing.Size(160, 38);
            this.B1047.TabIndex = 38;
            this.B1047.TabStop = false;
            this.B1047.Text = "Update 1047";
            this.B1047.UseVisualStyleBackColor = true;
            this.B1047.Click += new System.EventHandler(this.B1047_Click);
            // 
            // B1046
            // 
            this.B1046.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1046.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1046.FlatAppearance.BorderSize = 5;
            this.B1046.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1046.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1046.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1046.Location = new System.Drawing.Point(20, 416);
            this.B1046.Name = "B1046";
            this.B1046.Size = new System.Drawing.Size(160, 38);
            this.B1046.TabIndex = 38;
            this.B1046.TabStop = false;
            this.B1046.Text = "Update 1046";
            this.B1046.UseVisualStyleBackColor = true;
            this.B1046.Click += new System.EventHandler(this.B1046_Click);
            // 
            // B1045
            // 
            this.B1045.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1045.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1045.FlatAppearance.BorderSize = 5;
            this.B1045.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1045.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1045.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1045.Location = new System.Drawing.Point(20, 372);
            this.B1045.Name = "B1045";
            this.B1045.Size = new System.Drawing.Size(160, 38);
            this.B1045.TabIndex = 37;
            this.B1045.TabStop = false;
            this.B1045.Text = "Update 1045";
            this.B1045.UseVisualStyleBackColor = true;
            this.B1045.Click += new System.EventHandler(this.B1045_Click);
            // 
            // B1044
            // 
            this.B1044.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1044.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1044.FlatAppearance.BorderSize = 5;
            this.B1044.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1044.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1044.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1044.Location = new System.Drawing.Point(20, 328);
            this.B1044.Name = "B1044";
            this.B1044.Size = new System.Drawing.Size(160, 38);
            this.B1044.TabIndex = 37;
            this.B1044.TabStop = false;
            this.B1044.Text = "Update 1044";
            this.B1044.UseVisualStyleBackColor = true;
            this.B1044.Click += new System.EventHandler(this.B1044_Click);
            // 
            // B1043
            // 
            this.B1043.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1043.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1043.FlatAppearance.BorderSize = 5;
            this.B1043.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1043.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1043.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1043.Location = new System.Drawing.Point(20, 284);
            this.B1043.Name = "B1043";
            this.B1043.Size = new System.Drawing.Size(160, 38);
            this.B1043.TabIndex = 37;
            this.B1043.TabStop = false;
            this.B1043.Text = "Update 1043";
            this.B1043.UseVisualStyleBackColor = true;
            this.B1043.Click += new System.EventHandler(this.B1043_Click);
            // 
            // B1042
            // 
            this.B1042.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1042.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1042.FlatAppearance.BorderSize = 5;
            this.B1042.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1042.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1042.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1042.Location = new System.Drawing.Point(20, 240);
            this.B1042.Name = "B1042";
            this.B1042.Size = new System.Drawing.Size(160, 38);
            this.B1042.TabIndex = 36;
            this.B1042.TabStop = false;
            this.B1042.Text = "Update 1042";
            this.B1042.UseVisualStyleBackColor = true;
            this.B1042.Click += new System.EventHandler(this.B1042_Click);
            // 
            // B1041
            // 
            this.B1041.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1041.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1041.FlatAppearance.BorderSize = 5;
            this.B1041.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1041.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1041.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1041.Location = new System.Drawing.Point(20, 196);
            this.B1041.Name = "B1041";
            this.B1041.Size = new System.Drawing.Size(160, 38);
            this.B1041.TabIndex = 36;
            this.B1041.TabStop = false;
            this.B1041.Text = "Update 1041";
            this.B1041.UseVisualStyleBackColor = true;
            this.B1041.Click += new System.EventHandler(this.B1041_Click);
            // 
            // B1040
            // 
            this.B1040.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1040.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1040.FlatAppearance.BorderSize = 5;
            this.B1040.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1040.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1040.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1040.Location = new System.Drawing.Point(20, 152);
            this.B1040.Name = "B1040";
            this.B1040.Size = new System.Drawing.Size(160, 38);
            this.B1040.TabIndex = 36;
            this.B1040.TabStop = false;
            this.B1040.Text = "Update 1040";
            this.B1040.UseVisualStyleBackColor = true;
            this.B1040.Click += new System.EventHandler(this.B1040_Click);
            // 
            // B1039
            // 
            this.B1039.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1039.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1039.FlatAppearance.BorderSize = 5;
            this.B1039.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1039.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1039.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1039.Location = new System.Drawing.Point(20, 108);
            this.B1039.Name = "B1039";
            this.B1039.Size = new System.Drawing.Size(160, 38);
            this.B1039.TabIndex = 36;
            this.B1039.TabStop = false;
            this.B1039.Text = "Update 1039";
            this.B1039.UseVisualStyleBackColor = true;
            this.B1039.Click += new System.EventHandler(this.B1039_Click);
            // 
            // B1038
            // 
            this.B1038.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1038.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1038.FlatAppearance.BorderSize = 5;
            this.B1038.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1038.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1038.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1038.Location = new System.Drawing.Point(20, 64);
            this.B1038.Name = "B1038";
            this.B1038.Size = new System.Drawing.Size(160, 38);
            this.B1038.TabIndex = 36;
            this.B1038.TabStop = false;
            this.B1038.Text = "Update 1038";
            this.B1038.UseVisualStyleBackColor = true;
            this.B1038.Click += new System.EventHandler(this.B1038_Click);
            // 
            // B1037
            // 
            this.B1037.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1037.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1037.FlatAppearance.BorderSize = 5;
            this.B1037.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1037.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1037.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1037.Location = new System.Drawing.Point(20, 20);
            this.B1037.Name = "B1037";
            this.B1037.Size = new System.Drawing.Size(160, 38);
            this.B1037.TabIndex = 35;
            this.B1037.TabStop = false;
            this.B1037.Text = "Update 1037";
            this.B1037.UseVisualStyleBackColor = true;
            this.B1037.Click += new System.EventHandler(this.B1037_Click);
            // 
            // B1036
            // 
            this.B1036.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1036.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1036.FlatAppearance.BorderSize = 5;
            this.B1036.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1036.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1036.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1036.Location = new System.Drawing.Point(20, 504);
            this.B1036.Name = "B1036";
            this.B1036.Size = new System.Drawing.Size(160, 38);
            this.B1036.TabIndex = 34;
            this.B1036.TabStop = false;
            this.B1036.Text = "Update 1036";
            this.B1036.UseVisualStyleBackColor = true;
            this.B1036.Click += new System.EventHandler(this.B1036_Click);
            // 
            // B1035
            // 
            this.B1035.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1035.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1035.FlatAppearance.BorderSize = 5;
            this.B1035.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1035.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1035.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1035.Location = new System.Drawing.Point(20, 460);
            this.B1035.Name = "B1035";
            this.B1035.Size = new System.Drawing.Size(160, 38);
            this.B1035.TabIndex = 33;
            this.B1035.TabStop = false;
            this.B1035.Text = "Update 1035";
            this.B1035.UseVisualStyleBackColor = true;
            this.B1035.Click += new System.EventHandler(this.B1035_Click);
            // 
            // B1034
            // 
            this.B1034.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1034.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1034.FlatAppearance.BorderSize = 5;
            this.B1034.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1034.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1034.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1034.Location = new System.Drawing.Point(20, 416);
            this.B1034.Name = "B1034";
            this.B1034.Size = new System.Drawing.Size(160, 38);
            this.B1034.TabIndex = 32;
            this.B1034.TabStop = false;
            this.B1034.Text = "Update 1034";
            this.B1034.UseVisualStyleBackColor = true;
            this.B1034.Click += new System.EventHandler(this.B1034_Click);
            // 
            // B1033
            // 
            this.B1033.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1033.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1033.FlatAppearance.BorderSize = 5;
            this.B1033.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1033.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1033.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1033.Location = new System.Drawing.Point(20, 372);
            this.B1033.Name = "B1033";
            this.B1033.Size = new System.Drawing.Size(160, 38);
            this.B1033.TabIndex = 32;
            this.B1033.TabStop = false;
            this.B1033.Text = "Update 1033";
            this.B1033.UseVisualStyleBackColor = true;
            this.B1033.Click += new System.EventHandler(this.B1033_Click);
            // 
            // B1032
            // 
            this.B1032.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1032.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1032.FlatAppearance.BorderSize = 5;
            this.B1032.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1032.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1032.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1032.Location = new System.Drawing.Point(20, 328);
            this.B1032.Name = "B1032";
            this.B1032.Size = new System.Drawing.Size(160, 38);
            this.B1032.TabIndex = 31;
            this.B1032.TabStop = false;
            this.B1032.Text = "Update 1032";
            this.B1032.UseVisualStyleBackColor = true;
            this.B1032.Click += new System.EventHandler(this.B1032_Click);
            // 
            // B1031
            // 
            this.B1031.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1031.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1031.FlatAppearance.BorderSize = 5;
            this.B1031.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1031.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1031.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1031.Location = new System.Drawing.Point(20, 284);
            this.B1031.Name = "B1031";
            this.B1031.Size = new System.Drawing.Size(160, 38);
            this.B1031.TabIndex = 31;
            this.B1031.TabStop = false;
            this.B1031.Text = "Update 1031";
            this.B1031.UseVisualStyleBackColor = true;
            this.B1031.Click += new System.EventHandler(this.B1031_Click);
            // 
            // B1030
            // 
            this.B1030.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1030.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1030.FlatAppearance.BorderSize = 5;
            this.B1030.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1030.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1030.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1030.Location = new System.Drawing.Point(20, 240);
            this.B1030.Name = "B1030";
            this.B1030.Size = new System.Drawing.Size(160, 38);
            this.B1030.TabIndex = 31;
            this.B1030.TabStop = false;
            this.B1030.Text = "Update 1030";
            this.B1030.UseVisualStyleBackColor = true;
            this.B1030.Click += new System.EventHandler(this.B1030_Click);
            // 
            // B1029
            // 
            this.B1029.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1029.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1029.FlatAppearance.BorderSize = 5;
            this.B1029.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1029.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1029.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1029.Location = new System.Drawing.Point(20, 196);
            this.B1029.Name = "B1029";
            this.B1029.Size = new System.Drawing.Size(160, 38);
            this.B1029.TabIndex = 31;
            this.B1029.TabStop = false;
            this.B1029.Text = "Update 1029";
            this.B1029.UseVisualStyleBackColor = true;
            this.B1029.Click += new System.EventHandler(this.B1029_Click);
            // 
            // B1028
            // 
            this.B1028.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1028.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1028.FlatAppearance.BorderSize = 5;
            this.B1028.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1028.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1028.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1028.Location = new System.Drawing.Point(20, 152);
            this.B1028.Name = "B1028";
            this.B1028.Size = new System.Drawing.Size(160, 38);
            this.B1028.TabIndex = 31;
            this.B1028.TabStop = false;
            this.B1028.Text = "Update 1028";
            this.B1028.UseVisualStyleBackColor = true;
            this.B1028.Click += new System.EventHandler(this.B1028_Click);
            // 
            // B1027
            // 
            this.B1027.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1027.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1027.FlatAppearance.BorderSize = 5;
            this.B1027.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1027.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1027.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1027.Location = new System.Drawing.Point(20, 108);
            this.B1027.Name = "B1027";
            this.B1027.Size = new System.Drawing.Size(160, 38);
            this.B1027.TabIndex = 31;
            this.B1027.TabStop = false;
            this.B1027.Text = "Update 1027";
            this.B1027.UseVisualStyleBackColor = true;
            this.B1027.Click += new System.EventHandler(this.B1027_Click);
            // 
            // B1026
            // 
            this.B1026.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1026.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1026.FlatAppearance.BorderSize = 5;
            this.B1026.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1026.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1026.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1026.Location = new System.Drawing.Point(20, 64);
            this.B1026.Name = "B1026";
            this.B1026.Size = new System.Drawing.Size(160, 38);
            this.B1026.TabIndex = 31;
            this.B1026.TabStop = false;
            this.B1026.Text = "Update 1026";
            this.B1026.UseVisualStyleBackColor = true;
            this.B1026.Click += new System.EventHandler(this.B1026_Click);
            // 
            // B1025
            // 
            this.B1025.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1025.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1025.FlatAppearance.BorderSize = 5;
            this.B1025.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1025.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1025.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1025.Location = new System.Drawing.Point(20, 20);
            this.B1025.Name = "B1025";
            this.B1025.Size = new System.Drawing.Size(160, 38);
            this.B1025.TabIndex = 30;
            this.B1025.TabStop = false;
            this.B1025.Text = "Update 1025";
            this.B1025.UseVisualStyleBackColor = true;
            this.B1025.Click += new System.EventHandler(this.B1025_Click);
            // 
            // B1024
            // 
            this.B1024.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1024.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1024.FlatAppearance.BorderSize = 5;
            this.B1024.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1024.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1024.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1024.Location = new System.Drawing.Point(20, 504);
            this.B1024.Name = "B1024";
            this.B1024.Size = new System.Drawing.Size(160, 38);
            this.B1024.TabIndex = 29;
            this.B1024.TabStop = false;
            this.B1024.Text = "Update 1024";
            this.B1024.UseVisualStyleBackColor = true;
            this.B1024.Click += new System.EventHandler(this.B1024_Click);
            // 
            // B1023
            // 
            this.B1023.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1023.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1023.FlatAppearance.BorderSize = 5;
            this.B1023.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1023.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1023.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1023.Location = new System.Drawing.Point(20, 460);
            this.B1023.Name = "B1023";
            this.B1023.Size = new System.Drawing.Size(160, 38);
            this.B1023.TabIndex = 28;
            this.B1023.TabStop = false;
            this.B1023.Text = "Update 1023";
            this.B1023.UseVisualStyleBackColor = true;
            this.B1023.Click += new System.EventHandler(this.B1023_Click);
            // 
            // B1022
            // 
            this.B1022.Cursor = System.Windows.Forms.Cursors.Hand;
            this.B1022.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1022.FlatAppearance.BorderSize = 5;
            this.B1022.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1022.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1022.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1022.Location = new System.Drawing.Point(20, 416);
            this.B1022.Name = "B1022";
            this.B1022.Size = new System.Drawing.Size(160, 38);
            this.B1022.TabIndex = 27;
            this.B1022.TabStop = false;
            this.B1022.Text = "Update 1022";
            this.B1022.UseVisualStyleBackColor = true;
            this.B1022.Click += new System.EventHandler(this.B1022_Click);
            // 
            // B1021
            // 
            this.B1021.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1021.FlatAppearance.BorderSize = 5;
            this.B1021.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1021.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1021.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1021.Location = new System.Drawing.Point(20, 372);
            this.B1021.Name = "B1021";
            this.B1021.Size = new System.Drawing.Size(160, 38);
            this.B1021.TabIndex = 26;
            this.B1021.TabStop = false;
            this.B1021.Text = "Update 1021";
            this.B1021.UseVisualStyleBackColor = true;
            this.B1021.Click += new System.EventHandler(this.B1021_Click);
            // 
            // B1020
            // 
            this.B1020.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1020.FlatAppearance.BorderSize = 5;
            this.B1020.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1020.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1020.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1020.Location = new System.Drawing.Point(20, 328);
            this.B1020.Name = "B1020";
            this.B1020.Size = new System.Drawing.Size(160, 38);
            this.B1020.TabIndex = 25;
            this.B1020.TabStop = false;
            this.B1020.Text = "Update 1020";
            this.B1020.UseVisualStyleBackColor = true;
            this.B1020.Click += new System.EventHandler(this.B1020_Click);
            // 
            // B1019
            // 
            this.B1019.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1019.FlatAppearance.BorderSize = 5;
            this.B1019.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1019.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1019.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1019.Location = new System.Drawing.Point(20, 284);
            this.B1019.Name = "B1019";
            this.B1019.Size = new System.Drawing.Size(160, 38);
            this.B1019.TabIndex = 24;
            this.B1019.TabStop = false;
            this.B1019.Text = "Update 1019";
            this.B1019.UseVisualStyleBackColor = true;
            this.B1019.Click += new System.EventHandler(this.B1019_Click);
            // 
            // B1018
            // 
            this.B1018.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1018.FlatAppearance.BorderSize = 5;
            this.B1018.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1018.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1018.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1018.Location = new System.Drawing.Point(20, 240);
            this.B1018.Name = "B1018";
            this.B1018.Size = new System.Drawing.Size(160, 38);
            this.B1018.TabIndex = 23;
            this.B1018.TabStop = false;
            this.B1018.Text = "Update 1018";
            this.B1018.UseVisualStyleBackColor = true;
            this.B1018.Click += new System.EventHandler(this.B1018_Click);
            // 
            // B1017
            // 
            this.B1017.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1017.FlatAppearance.BorderSize = 5;
            this.B1017.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1017.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1017.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1017.Location = new System.Drawing.Point(20, 196);
            this.B1017.Name = "B1017";
            this.B1017.Size = new System.Drawing.Size(160, 38);
            this.B1017.TabIndex = 22;
            this.B1017.TabStop = false;
            this.B1017.Text = "Update 1017";
            this.B1017.UseVisualStyleBackColor = true;
            this.B1017.Click += new System.EventHandler(this.B1017_Click);
            // 
            // B1016
            // 
            this.B1016.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1016.FlatAppearance.BorderSize = 5;
            this.B1016.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1016.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1016.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1016.Location = new System.Drawing.Point(20, 152);
            this.B1016.Name = "B1016";
            this.B1016.Size = new System.Drawing.Size(160, 38);
            this.B1016.TabIndex = 21;
            this.B1016.TabStop = false;
            this.B1016.Text = "Update 1016";
            this.B1016.UseVisualStyleBackColor = true;
            this.B1016.Click += new System.EventHandler(this.B1016_Click);
            // 
            // B1015
            // 
            this.B1015.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1015.FlatAppearance.BorderSize = 5;
            this.B1015.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1015.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1015.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1015.Location = new System.Drawing.Point(20, 108);
            this.B1015.Name = "B1015";
            this.B1015.Size = new System.Drawing.Size(160, 38);
            this.B1015.TabIndex = 20;
            this.B1015.TabStop = false;
            this.B1015.Text = "Update 1015";
            this.B1015.UseVisualStyleBackColor = true;
            this.B1015.Click += new System.EventHandler(this.B1015_Click);
            // 
            // B1014
            // 
            this.B1014.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1014.FlatAppearance.BorderSize = 5;
            this.B1014.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1014.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1014.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1014.Location = new System.Drawing.Point(20, 64);
            this.B1014.Name = "B1014";
            this.B1014.Size = new System.Drawing.Size(160, 38);
            this.B1014.TabIndex = 19;
            this.B1014.TabStop = false;
            this.B1014.Text = "Update 1014";
            this.B1014.UseVisualStyleBackColor = true;
            this.B1014.Click += new System.EventHandler(this.B1014_Click);
            // 
            // B1013
            // 
            this.B1013.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1013.FlatAppearance.BorderSize = 5;
            this.B1013.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1013.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1013.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1013.Location = new System.Drawing.Point(20, 20);
            this.B1013.Name = "B1013";
            this.B1013.Size = new System.Drawing.Size(160, 38);
            this.B1013.TabIndex = 18;
            this.B1013.TabStop = false;
            this.B1013.Text = "Update 1013";
            this.B1013.UseVisualStyleBackColor = true;
            this.B1013.Click += new System.EventHandler(this.B1013_Click);
            // 
            // B1012
            // 
            this.B1012.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1012.FlatAppearance.BorderSize = 5;
            this.B1012.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1012.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1012.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1012.Location = new System.Drawing.Point(20, 504);
            this.B1012.Name = "B1012";
            this.B1012.Size = new System.Drawing.Size(160, 38);
            this.B1012.TabIndex = 17;
            this.B1012.TabStop = false;
            this.B1012.Text = "Update 1012";
            this.B1012.UseVisualStyleBackColor = true;
            this.B1012.Click += new System.EventHandler(this.B1012_Click);
            // 
            // B1011
            // 
            this.B1011.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1011.FlatAppearance.BorderSize = 5;
            this.B1011.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1011.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1011.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1011.Location = new System.Drawing.Point(20, 460);
            this.B1011.Name = "B1011";
            this.B1011.Size = new System.Drawing.Size(160, 38);
            this.B1011.TabIndex = 16;
            this.B1011.TabStop = false;
            this.B1011.Text = "Update 1011";
            this.B1011.UseVisualStyleBackColor = true;
            this.B1011.Click += new System.EventHandler(this.B1011_Click);
            // 
            // B1010
            // 
            this.B1010.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1010.FlatAppearance.BorderSize = 5;
            this.B1010.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1010.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1010.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1010.Location = new System.Drawing.Point(20, 416);
            this.B1010.Name = "B1010";
            this.B1010.Size = new System.Drawing.Size(160, 38);
            this.B1010.TabIndex = 15;
            this.B1010.TabStop = false;
            this.B1010.Text = "Update 1010";
            this.B1010.UseVisualStyleBackColor = true;
            this.B1010.Click += new System.EventHandler(this.B1010_Click);
            // 
            // B1009
            // 
            this.B1009.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1009.FlatAppearance.BorderSize = 5;
            this.B1009.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1009.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1009.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1009.Location = new System.Drawing.Point(20, 372);
            this.B1009.Name = "B1009";
            this.B1009.Size = new System.Drawing.Size(160, 38);
            this.B1009.TabIndex = 14;
            this.B1009.TabStop = false;
            this.B1009.Text = "Update 1009";
            this.B1009.UseVisualStyleBackColor = true;
            this.B1009.Click += new System.EventHandler(this.B1009_Click);
            // 
            // B1008
            // 
            this.B1008.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1008.FlatAppearance.BorderSize = 5;
            this.B1008.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1008.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1008.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1008.Location = new System.Drawing.Point(20, 328);
            this.B1008.Name = "B1008";
            this.B1008.Size = new System.Drawing.Size(160, 38);
            this.B1008.TabIndex = 13;
            this.B1008.TabStop = false;
            this.B1008.Text = "Update 1008";
            this.B1008.UseVisualStyleBackColor = true;
            this.B1008.Click += new System.EventHandler(this.B1008_Click);
            // 
            // B1007
            // 
            this.B1007.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1007.FlatAppearance.BorderSize = 5;
            this.B1007.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1007.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1007.Location = new System.Drawing.Point(20, 284);
            this.B1007.Name = "B1007";
            this.B1007.Size = new System.Drawing.Size(160, 38);
            this.B1007.TabIndex = 12;
            this.B1007.TabStop = false;
            this.B1007.Text = "Update 1007";
            this.B1007.UseVisualStyleBackColor = true;
            this.B1007.Click += new System.EventHandler(this.B1007_Click);
            // 
            // B1006
            // 
            this.B1006.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1006.FlatAppearance.BorderSize = 5;
            this.B1006.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1006.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1006.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1006.Location = new System.Drawing.Point(20, 240);
            this.B1006.Name = "B1006";
            this.B1006.Size = new System.Drawing.Size(160, 38);
            this.B1006.TabIndex = 11;
            this.B1006.TabStop = false;
            this.B1006.Text = "Update 1006";
            this.B1006.UseVisualStyleBackColor = true;
            this.B1006.Click += new System.EventHandler(this.B1006_Click);
            // 
            // B1005
            // 
            this.B1005.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1005.FlatAppearance.BorderSize = 5;
            this.B1005.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1005.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1005.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1005.Location = new System.Drawing.Point(20, 196);
            this.B1005.Name = "B1005";
            this.B1005.Size = new System.Drawing.Size(160, 38);
            this.B1005.TabIndex = 10;
            this.B1005.TabStop = false;
            this.B1005.Text = "Update 1005";
            this.B1005.UseVisualStyleBackColor = true;
            this.B1005.Click += new System.EventHandler(this.B1005_Click);
            // 
            // B1004
            // 
            this.B1004.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1004.FlatAppearance.BorderSize = 5;
            this.B1004.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1004.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1004.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1004.Location = new System.Drawing.Point(20, 152);
            this.B1004.Name = "B1004";
            this.B1004.Size = new System.Drawing.Size(160, 38);
            this.B1004.TabIndex = 9;
            this.B1004.TabStop = false;
            this.B1004.Text = "Update 1004";
            this.B1004.UseVisualStyleBackColor = true;
            this.B1004.Click += new System.EventHandler(this.B1004_Click);
            // 
            // B1003
            // 
            this.B1003.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1003.FlatAppearance.BorderSize = 5;
            this.B1003.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1003.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1003.Location = new System.Drawing.Point(20, 108);
            this.B1003.Name = "B1003";
            this.B1003.Size = new System.Drawing.Size(160, 38);
            this.B1003.TabIndex = 8;
            this.B1003.TabStop = false;
            this.B1003.Text = "Update 1003";
            this.B1003.UseVisualStyleBackColor = true;
            this.B1003.Click += new System.EventHandler(this.B1003_Click);
            // 
            // B1002
            // 
            this.B1002.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1002.FlatAppearance.BorderSize = 5;
            this.B1002.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1002.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1002.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1002.Location = new System.Drawing.Point(20, 64);
            this.B1002.Name = "B1002";
            this.B1002.Size = new System.Drawing.Size(160, 38);
            this.B1002.TabIndex = 7;
            this.B1002.TabStop = false;
            this.B1002.Text = "Update 1002";
            this.B1002.UseVisualStyleBackColor = true;
            this.B1002.Click += new System.EventHandler(this.B1002_Click);
            // 
            // B1001
            // 
            this.B1001.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.B1001.FlatAppearance.BorderSize = 5;
            this.B1001.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.B1001.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.B1001.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.B1001.Location = new System.Drawing.Point(20, 20);
            this.B1001.Name = "B1001";
            this.B1001.Size = new System.Drawing.Size(160, 38);
            this.B1001.TabIndex = 6;
            this.B1001.TabStop = false;
            this.B1001.Text = "Update 1001";
            this.B1001.UseVisualStyleBackColor = true;
            this.B1001.Click += new System.EventHandler(this.B1001_Click);
            // 
            // LLL
            // 
            this.LLL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LLL.Location = new System.Drawing.Point(439, 512);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(447, 51);
            this.LLL.TabIndex = 42;
            this.LLL.Text = "drabeno للخدمات المتكاملة مزيج مبتكر من الخدمات التخصصية";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 567);
            this.Controls.Add(this.PP);
            this.Name = "UpdateForm";
            this.Text = "UpdateForm";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.PP.ResumeLayout(false);
            this.PContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
