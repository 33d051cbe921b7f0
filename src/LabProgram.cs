/*
 * Keeps a lab's variables (BLs) and program blocks (CXs) in static lists, writes and reads them
 * with BinaryWriter/BinaryReader, and interprets a block's text lines. runcx walks a block line by
 * line: a condition line goes pd → jdpd → pancal, and an assignment line goes nowzx → sto01 →
 * pancal. pancal puts variable values into the expression text, and alltreecal parses that text
 * into the shared myallcaltree through allstotree and stotree, then folds it from the leaves up to
 * one number. Init must run first so that BLs[0] holds the unnamed placeholder that several loops
 * skip by starting at 1. The statics myallcaltree and myzx are overwritten on every evaluation,
 * and failures are reported through errortype, errorbh and errorhs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public static partial class LabProgram
{
    public partial class BL { public string name, strType, strNote, strValue, strInitValue, strYpName = string.Empty; }
    /// <summary>
    /// Index 0 holds the unnamed placeholder made by Init; Init_BLs_Value and Change_Name_In_BLs
    /// start at 1 so it is never touched.
    /// </summary>
    public static List<BL> BLs = new List<BL>();
    /// <summary>
    /// One program block: cxs holds its text lines in run order, and the three ints are written and
    /// read by Save and Load together with the lines.
    /// </summary>
    public class CX { public int type, qjtype, qjbh; public List<string> cxs = new List<string>(); }
    public static List<CX> CXs = new List<CX>();
    /// <summary>
    /// One node of the flat expression tree: s1 is the node's text and is later replaced by its
    /// computed value as text, father is the parent's index, cc is the group number shared by all
    /// siblings from one split, and cal is the operator's char code or a function code.
    /// </summary>
    private struct caltree { public int son, father, cc, cal, value; public char[] s1; }
    /// <summary>
    /// Nodes are only appended, so every child sits after its parent and siblings from one split
    /// are contiguous; alltreecal depends on both facts. count is the number of nodes in use,
    /// cccount the number of groups, and the array has room for 1000 nodes.
    /// </summary>
    private class allcaltree { public int count, cccount; public caltree[] mycaltree = new caltree[1000]; }
    /// <summary>
    /// The assignment being run: s is the whole line, s0 the target name, s1 the right-hand side
    /// and blbh the target's index in BLs.
    /// </summary>
    private class zx { public int type, blbh; public string s, s0, s1; }
    /// <summary>
    /// errortype is set by runcx to 1 for an exception, 5 for a failed assignment, 30 for a failed
    /// condition and 31 for a missing block end; errorbh is the block index and errorhs the line
    /// index.
    /// </summary>
    public static int errortype, errorbh, errorhs;
    private static allcaltree myallcaltree = new allcaltree();
    private static zx myzx = new zx();
    public static class _RECORD_STATE { public const int STOPED = 0, RECODING = 1, PAUSED = 2; }
    // Types ZhongZi (140) up to 144 are the pendulums.
    public enum ObjectNewtonTypes { ZhongZi = 140 }

    /// <summary>
    /// Sets dLabTime to zero on every entry, the placeholder included.
    /// </summary>
    public static void Init_BLs_dLabTime() { foreach (BL b in BLs) b.dLabTime = 0d; }

    /// <summary>
    /// Puts each variable back to its initial text value, skipping the placeholder at index 0.
    /// </summary>
    public static void Init_BLs_Value() { for (int i = 1; i < BLs.Count; i++) BLs[i].strValue = BLs[i].strInitValue; }

    // Runs a button's program lines like the main program; 1 means they ran through.
    public static int runcx_button(List<string> cxs) {
        // runcx takes a block index, so the lines are wrapped in a temporary block at the end of
        // CXs; the finally removes it again even if running throws. Returns runcx's result, 1 for
        // success and 0 for failure.
        CX cx = new CX();
        cx.cxs.AddRange(cxs);
        CXs.Add(cx);
        try { return runcx(CXs.Count - 1); }
        finally { CXs.Remove(cx); }
    }

    // A variable name must not start with a digit and must hold none of the characters that end a
    // name in an expression.
    public static bool IsBL(string strName, UnityEngine.UI.InputField inputField) {
        // For example "a1" passes, while "1a", "a.b" and "a b" fail. An empty name also fails, and
        // a message box tied to inputField is shown before false is returned.
        if (strName != string.Empty && !char.IsDigit(strName[0]) && strName.IndexOfAny("><=;.,+-*/() ".ToCharArray()) == -1) return true;
        Lab3D.ShowMessageBox("标题", "变量" + strName + "的名称不合法。", 0, inputField);
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int NameToIndex(string name) {
        // Linear search where the first match wins if names repeat. The empty-name check runs
        // inside the loop, so with a non-empty list an empty name logs an error and returns -1
        // instead of matching the placeholder at index 0.
        for (int i = 0; i < BLs.Count; i++) {
            if (name == string.Empty) { Debug.LogError("变量不存在参照实验文件使用"); return -1; }
            if (BLs[i].name == name) { return i; }
        }
        return -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void DeleteBL(int n) { BLs.RemoveAt(n); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteBLsStartsWith(string str) {
        // Every string starts with the empty string, so without this early return an empty prefix
        // would remove every variable, the placeholder included.
        if (str == string.Empty) return;
        for (int i = 0; i < BLs.Count; i++) {
            // Stepping i back after RemoveAt makes the element that shifted into slot i get
            // checked as well.
            if (BLs[i].name.StartsWith(str)) { BLs.RemoveAt(i); i--; }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void DeleteCX(int n) { CXs.RemoveAt(n); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Save(BinaryWriter bw) {
        // The layout is: variable count, then six strings per variable, then block count, then for
        // each block three ints, a line count and the lines. Load reads the same order, so any
        // change here must also be made there.
        bw.Write(BLs.Count);
        for (int i = 0; i < BLs.Count; i++) {
            bw.Write(BLs[i].name); bw.Write(BLs[i].strType); bw.Write(BLs[i].strNote);
            bw.Write(BLs[i].strValue); bw.Write(BLs[i].strInitValue); bw.Write(BLs[i].strYpName);
        }
        bw.Write(CXs.Count);
        for (int j = 0; j < CXs.Count; j++) {
            bw.Write(CXs[j].type); bw.Write(CXs[j].qjtype); bw.Write(CXs[j].qjbh);
            bw.Write(CXs[j].cxs.Count);
            for (int k = 0; k < CXs[j].cxs.Count; k++) bw.Write(CXs[j].cxs[k]);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Load(BinaryReader br) {
        // Nothing is re-inserted at index 0 here, because the placeholder written by Save at index
        // 0 is read back as an ordinary entry.
        BLs.Clear(); CXs.Clear();
        int count = br.ReadInt32();
        for (int i = 0; i < count; i++) {
            BL b = new BL(); b.name = br.ReadString(); b.strType = br.ReadString(); b.strNote = br.ReadString();
            b.strValue = br.ReadString(); b.strInitValue = br.ReadString(); b.strYpName = br.ReadString();
            // 属于实验对象的变量不加入列表
            bool found = false;
            // A variable whose name starts with any lab object's showName plus "_" is dropped; for
            // example, showName "Ball" drops "Ball_x". The placeholder's empty name never matches,
            // so it is kept.
            foreach (var labObj in Lab3D.labObjs) { if (b.name.StartsWith(labObj.showName + "_")) { found = true; break; } }
            if (!found) BLs.Add(b);
        }
        int cxCount = br.ReadInt32();
        for (int j = 0; j < cxCount; j++) {
            CX cx = new CX(); cx.type = br.ReadInt32(); cx.qjtype = br.ReadInt32(); cx.qjbh = br.ReadInt32();
            int sub = br.ReadInt32();
            for (int k = 0; k < sub; k++) cx.cxs.Add(br.ReadString());
            CXs.Add(cx);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init() {
        BLs.Clear();
        CXs.Clear();
        // Leaves BLs with only the placeholder (empty name, type "number", empty values) and CXs
        // with a single block holding one empty line.
        BL b = new BL();
        b.name = ""; b.strType = "number"; b.strNote = ""; b.strInitValue = "";
        b.strValue = b.strInitValue; b.strYpName = "";
        BLs.Insert(0, b);
        CX cx = new CX();
        cx.cxs.Add(string.Empty);
        CXs.Add(cx);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string NewString(char[] c) { int l = c.Length, i, j; for (i=0;i<c.Length;i++) if(c[i]==0){l=i;break;} char[] r=new char[l]; for(j=0;j<l;j++) r[j]=c[j]; return new string(r); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Change_Name_In_BLs(string old_name, string new_name) {
        // Makes three passes over BLs, from index 1 on. Names are split at the first '.', notes
        // and strYpName at the first space. When the text before the separator equals old_name, it
        // is replaced and the separator plus the rest are kept. For example, "ball.x" with old
        // "ball" and new "ball2": the '.' at index 4 becomes '\0', strt collects ".x", fin is
        // "ball", and the result is "ball2.x". Text with no separator leaves fin empty and stays
        // unchanged.
        char[] strs = new char[1024], strt = new char[1024]; int i, j, k; string strkk = string.Empty, fin;
        for (i = 1; i < BLs.Count; i++) {
            fin = string.Empty;
            strs = BLs[i].name.ToCharArray();
            for (j = 0; j < BLs[i].name.Length; j++) {
                if (strs[j] != '.') continue;
                strs[j] = '\0';
                for (k = 0; j < BLs[i].name.Length; j++, k++) strt[k] = k == 0 ? '.' : strs[j];
                strt[k] = '\0';
                strkk = NewString(strt);
                fin = NewString(strs);
                break;
            }
            if (fin != string.Empty && fin == old_name) BLs[i].name = new_name + strkk;
        }
        for (i = 1; i < BLs.Count; i++) {
            fin = string.Empty;
            strs = BLs[i].strNote.ToCharArray();
            for (j = 0; j < BLs[i].strNote.Length; j++) {
                if (strs[j] != ' ') continue;
                strs[j] = '\0';
                for (k = 0; j < BLs[i].strNote.Length; j++, k++) strt[k] = k == 0 ? ' ' : strs[j];
                strt[k] = '\0';
                strkk = NewString(strt);
                fin = NewString(strs);
                break;
            }
            if (fin != string.Empty && fin == old_name) BLs[i].strNote = new_name + strkk;
        }
        for (i = 1; i < BLs.Count; i++) {
            fin = string.Empty;
            strs = BLs[i].strYpName.ToCharArray();
            for (j = 0; j < BLs[i].strYpName.Length; j++) {
                if (strs[j] != ' ') continue;
                strs[j] = '\0';
                for (k = 0; j < BLs[i].strYpName.Length; j++, k++) strt[k] = k == 0 ? ' ' : strs[j];
                strt[k] = '\0';
                strkk = NewString(strt);
                fin = NewString(strs);
                break;
            }
            if (fin != string.Empty && fin == old_name) BLs[i].strYpName = new_name + strkk;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool panisdouble(object str) { return double.TryParse((string)str, out _); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool sheadhave(object s, object s1) { return NewString((char[])s).StartsWith(NewString((char[])s1)); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool stotree(int bh) {
        char op;
        char[] expr, dest = new char[500];
        int pos, end, start, parts, depth, func;
        expr = NewString(myallcaltree.mycaltree[bh].s1).ToCharArray();
        depth = 0;
        end = NewString(expr).Length;
        if (expr[0] == '(' && expr[end - 1] == ')') {
            depth = 1;
            for (pos = 1; pos < expr.Length && expr[pos] != 0; pos++) {
                if (expr[pos] == '(') depth++;
                else if (expr[pos] == ')') depth--;
                if (depth == 0) break;
            }
            if (pos == end - 1) {
                for (end = 1; end < pos; end++) expr[end - 1] = expr[end];
                expr[end - 1] = '\0';
            }
        }

        depth = 0;
        parts = 0;
        start = 0;
        op = '+';
        for (pos = 0; pos < expr.Length && expr[pos] != 0; pos++) {
            if (expr[pos] == '(') { depth++; continue; }
            if (expr[pos] == ')') { depth--; continue; }
            // A sign right after 'e' or 'E' belongs to an exponent such as 1e-5, so it is not a
            // split point.
            if (pos > 0 && (expr[pos] == '+' || expr[pos] == '-') && (expr[pos - 1] == 'e' || expr[pos - 1] == 'E')) continue;
            // Each piece gets the operator that came before it, and the first piece gets '+'. For
            // example, "2-3+4" gives "2" with '+', "3" with '-' and "4" with '+'. A leading minus,
            // as in "-3", gives an empty first piece with '+' and then "3" with '-', and
            // alltreecal reads the empty piece as 0.
            if ((expr[pos] == '+' || expr[pos] == '-') && depth == 0) {
                parts++;
                for (end = start; end < pos; end++) dest[end - start] = expr[end];
                dest[end - start] = '\0';
                myallcaltree.count++;
                // cccount goes up only on the first piece, so all siblings from this split share
                // one cc of cccount-1.
                if (parts == 1) myallcaltree.cccount++;
                myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
                myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
                myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
                myallcaltree.mycaltree[myallcaltree.count - 1].cal = op;
                op = expr[pos];
                start = pos + 1;
            }
        }
        if (parts > 0) {
            // The text after the last operator becomes the final sibling, carrying the last
            // operator seen.
            for (end = start; end < pos; end++) dest[end - start] = expr[end];
            dest[end - start] = '\0';
            myallcaltree.count++;
            myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
            myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
            myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
            myallcaltree.mycaltree[myallcaltree.count - 1].cal = op;
            return true;
        }

        depth = 0;
        parts = 0;
        start = 0;
        // Same scheme for * and /, where the first piece gets '*' so alltreecal takes it as the
        // starting value.
        op = '*';
        for (pos = 0; pos < expr.Length && expr[pos] != 0; pos++) {
            if (expr[pos] == '(') { depth++; continue; }
            if (expr[pos] == ')') { depth--; continue; }
            if ((expr[pos] == '*' || expr[pos] == '/') && depth == 0) {
                parts++;
                for (end = start; end < pos; end++) dest[end - start] = expr[end];
                dest[end - start] = '\0';
                myallcaltree.count++;
                if (parts == 1) myallcaltree.cccount++;
                myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
                myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
                myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
                myallcaltree.mycaltree[myallcaltree.count - 1].cal = op;
                op = expr[pos];
                start = pos + 1;
            }
        }
        if (parts > 0) {
            for (end = start; end < pos; end++) dest[end - start] = expr[end];
            dest[end - start] = '\0';
            myallcaltree.count++;
            myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
            myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
            myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
            myallcaltree.mycaltree[myallcaltree.count - 1].cal = op;
            return true;
        }

        func = 0;
        // Each recognized tag sets the function code that alltreecal maps to a math operation, and
        // start is the number of characters skipped before the operand.
        if (sheadhave(expr, "<fn201>".ToCharArray())) { func = 201; start = 6; }
        else if (sheadhave(expr, "<fn150>".ToCharArray())) { func = 150; start = 4; }
        else if (sheadhave(expr, "<fn160a>".ToCharArray())) { func = 160; start = 5; }
        else if (sheadhave(expr, "<fn160b>".ToCharArray())) { func = 160; start = 7; }
        else if (sheadhave(expr, "<fn151>".ToCharArray())) { func = 151; start = 4; }
        else if (sheadhave(expr, "<fn161a>".ToCharArray())) { func = 161; start = 5; }
        else if (sheadhave(expr, "<fn161b>".ToCharArray())) { func = 161; start = 7; }
        else if (sheadhave(expr, "<fn162a>".ToCharArray())) { func = 162; start = 4; }
        else if (sheadhave(expr, "<fn162b>".ToCharArray())) { func = 162; start = 3; }
        else if (sheadhave(expr, "<fn163a>".ToCharArray())) { func = 163; start = 5; }
        else if (sheadhave(expr, "<fn163b>".ToCharArray())) { func = 163; start = 7; }
        else if (sheadhave(expr, "<fn164a>".ToCharArray())) { func = 164; start = 7; }
        else if (sheadhave(expr, "<fn164b>".ToCharArray())) { func = 164; start = 3; }
        else if (sheadhave(expr, "<fn152>".ToCharArray())) { func = 152; start = 4; }
        else if (sheadhave(expr, "<fn153a>".ToCharArray())) { func = 153; start = 5; }
        else if (sheadhave(expr, "<fn153b>".ToCharArray())) { func = 153; start = 4; }
        else if (sheadhave(expr, "<fn155>".ToCharArray())) { func = 155; start = 6; }
        else if (sheadhave(expr, "<fn154>".ToCharArray())) { func = 154; start = 4; }
        else if (sheadhave(expr, "<fn158>".ToCharArray())) { func = 158; start = 7; }
        else if (sheadhave(expr, "<fn156>".ToCharArray())) { func = 156; start = 5; }
        else if (sheadhave(expr, "<fn157>".ToCharArray())) {
            func = 157;
            start = 4;
            // The two-operand tag makes two siblings with code 157: the text up to ';' becomes the
            // base and the rest becomes the exponent. Writing '\0' one character early drops the
            // last character of the second operand.
            myallcaltree.cccount++;
            for (pos = start; pos < expr.Length && expr[pos] != ';' && expr[pos] != 0; pos++) dest[pos - start] = expr[pos];
            dest[pos - start] = '\0';
            myallcaltree.count++;
            myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
            myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
            myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
            myallcaltree.mycaltree[myallcaltree.count - 1].cal = func;
            pos++;
            start = pos;
            for (; pos < expr.Length && expr[pos] != 0; pos++) dest[pos - start] = expr[pos];
            dest[pos - start - 1] = '\0';
            myallcaltree.count++;
            myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
            myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
            myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
            myallcaltree.mycaltree[myallcaltree.count - 1].cal = func;
            return true;
        }
        // No operator and no tag makes this node a leaf; its text is parsed as a number later.
        if (func <= 0) return false;
        myallcaltree.cccount++;
        for (pos = start; pos < expr.Length && expr[pos] != 0; pos++) dest[pos - start] = expr[pos];
        // Ending the copy one character early drops the operand's final character, which for a
        // tagged call is its closing parenthesis.
        dest[pos - start - 1] = '\0';
        myallcaltree.count++;
        myallcaltree.mycaltree[myallcaltree.count - 1].father = bh;
        myallcaltree.mycaltree[myallcaltree.count - 1].cc = myallcaltree.cccount - 1;
        myallcaltree.mycaltree[myallcaltree.count - 1].s1 = NewString(dest).ToCharArray();
        myallcaltree.mycaltree[myallcaltree.count - 1].cal = func;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void allstotree(object trees1) {
        // Node 0 holds the whole expression in group 0. The loop reads count on every pass, so
        // children appended by stotree are split in turn, breadth first, until only leaves remain.
        myallcaltree.count = 0;
        myallcaltree.cccount = 0;
        myallcaltree.mycaltree[0].s1 = NewString((char[])trees1).ToCharArray();
        myallcaltree.count++;
        myallcaltree.cccount = 1;
        for (int i = 0; i < myallcaltree.count; i++) stotree(i);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool alltreecal(object s1, ref double result) {
        // Folds the tree from the last node backward. For the group of node i, i first steps back
        // to just before that group; the first sibling is parsed (text that is empty or starts
        // with '"' counts as 0) and its function is applied; later siblings are combined by their
        // cal. The result goes into the parent's s1 as text, so the parent later reads as a leaf
        // number. Trace for "2*3+4": node 3 "2" and node 4 "3" fold to "6" in node 1, then nodes 1
        // and 2 fold to "10" in node 0.
        int i, j, k, fa = 0, n; double t = 0d, p; string s; char[] st, sc; bool ok;
        try {
            st = ((string)s1).ToCharArray();
            allstotree(st);
            i = myallcaltree.count - 1;
            while (i > 0) {
                k = myallcaltree.mycaltree[i].cc;
                for (; myallcaltree.mycaltree[i].cc == k; i--) { }
                for (j = i + 1; myallcaltree.mycaltree[j].cc == k && j < myallcaltree.count; j++) {
                    if (j == i + 1) {
                        fa = myallcaltree.mycaltree[j].father;
                        s = NewString(myallcaltree.mycaltree[j].s1);
                        sc = s.ToCharArray();
                        // Text that starts with a quote or is empty is taken as 0.
                        if (s == string.Empty || sc[0] == '"') {
                            t = 0d;
                        } else {
                            try { t = double.Parse(s); }
                            catch { Debug.Log("运行错误："); }
                        }
                        if (myallcaltree.mycaltree[j].cal == 201) {
                            // Code 201 ignores its operand: it gives the seconds since
                            // Lab3D.fTimeWhenStart, or 0 while iPlayStation is 0.
                            t = Time.time - Lab3D.fTimeWhenStart;
                            if (Lab3D.iPlayStation == 0) t = 0d;
                        } else if (myallcaltree.mycaltree[j].cal == 150) {
                            t = Math.Cos(t);
                        } else if (myallcaltree.mycaltree[j].cal == 160) {
                            // Inverse cosine and inverse sine outside [-1, 1] make the whole
                            // evaluation return false instead of NaN.
                            if (Math.Abs(t) > 1d) return false;
                            t = Math.Acos(t);
                        } else if (myallcaltree.mycaltree[j].cal == 151) {
                            t = Math.Sin(t);
                        } else if (myallcaltree.mycaltree[j].cal == 161) {
                            if (Math.Abs(t) > 1d) return false;
                            t = Math.Asin(t);
                        } else if (myallcaltree.mycaltree[j].cal == 162) {
                            t = Math.Tan(t);
                        } else if (myallcaltree.mycaltree[j].cal == 163) {
                            t = Math.Atan(t);
                        } else if (myallcaltree.mycaltree[j].cal == 164) {
                            // Sign function: gives -1, 0 or 1.
                            if (t == 0d) t = 0d;
                            else if (t > 0d) t = 1d;
                            else if (t < 0d) t = -1d;
                        } else if (myallcaltree.mycaltree[j].cal == 152) {
                            t = Math.Exp(t);
                        } else if (myallcaltree.mycaltree[j].cal == 153) {
                            t = Math.Abs(t);
                        } else if (myallcaltree.mycaltree[j].cal == 154) {
                            // The log, log10 and square-root codes need a positive operand, and
                            // zero or a negative value fails the evaluation.
                            if (t > 0d) t = Math.Log(t);
                            else return false;
                        } else if (myallcaltree.mycaltree[j].cal == 155) {
                            if (t > 0d) t = Math.Log10(t);
                            else return false;
                        } else if (myallcaltree.mycaltree[j].cal == 158) {
                            // Code 158 gives a random integer from 0 up to but not including t,
                            // using Unity's integer Range. t's text must parse as an int,
                            // otherwise the exception makes alltreecal return false.
                            t = UnityEngine.Random.Range(0, int.Parse(t.ToString()));
                        } else if (myallcaltree.mycaltree[j].cal == 156) {
                            if (t > 0d) t = Math.Sqrt(t);
                            else return false;
                        }
                    } else {
                        s = NewString(myallcaltree.mycaltree[j].s1);
                        // The char codes here are 43 '+', 45 '-', 42 '*' and 47 '/'. Each later
                        // sibling is applied in order to the running value t.
                        if (myallcaltree.mycaltree[j].cal == 43) {
                            t += double.Parse(s);
                        } else if (myallcaltree.mycaltree[j].cal == 45) {
                            t -= double.Parse(s);
                        } else if (myallcaltree.mycaltree[j].cal == 42) {
                            t *= double.Parse(s);
                        } else if (myallcaltree.mycaltree[j].cal == 47) {
                            t /= double.Parse(s);
                        } else if (myallcaltree.mycaltree[j].cal == 157) {
                            p = double.Parse(s);
                            n = int.Parse(s);
                            // When the exponent text parses as an integer, Math.Pow is called with
                            // that integer value.
                            if (Math.Abs(p - n) < 1e-20) t = Math.Pow(t, (double)n);
                            else t = Math.Pow(t, p);
                        }
                    }
                }
                s = t.ToString();
                // Putting the group's result into the parent as text turns the parent into a
                // number that its own group parses later.
                myallcaltree.mycaltree[fa].s1 = s.ToCharArray();
            }
            s = NewString(myallcaltree.mycaltree[0].s1);
            // Any exception while building, folding or parsing lands in the catch, so failures
            // come back as false and result is left unchanged.
            result = double.Parse(s);
            ok = true;
        } catch {
            ok = false;
        }
        return ok;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int pancal(object s1, ref double result) {
        // Replaces each variable name in the expression text with its value, then evaluates it
        // with alltreecal. Returns 1 on success and 0 on failure.
        char[] s, t = new char[1000], s0 = new char[100]; int i = 0, j = 0, bh;
        string str, value = string.Empty, line, text; char[] head;
        s = ((string)s1).ToCharArray();
        for (i = 0; i < s.Length && s[i] != 0; i++) {
            // The 'e' in a number such as 2e+3 is part of the number, not the start of a name. The
            // test reads s[i + 1], so it expects a character after the 'e'.
            if (i > 0 && (s[i] == 'e' || s[i] == 'E') && s[i - 1] >= '0' && s[i - 1] <= '9' && (s[i + 1] == '+' || s[i + 1] == '-')) continue;
            if (s[i] >= '0' && s[i] <= '9') continue;
            if (s[i] == '>' || s[i] == '<' || s[i] == '=' || s[i] == ';' || s[i] == '.' || s[i] == ',' || s[i] == '+' || s[i] == '-'
                || s[i] == '*' || s[i] == '/' || s[i] == '(' || s[i] == ')' || s[i] == ' ') continue;
            line = NewString(s);
            head = line.Substring(i, line.Length - i).ToCharArray();
            // Known tags are stepped over by a fixed count per tag, plus the loop's own increment,
            // so their letters are not taken as variable names.
            if (sheadhave(head, "<fn201>".ToCharArray())) { i += 5; continue; }
            if (sheadhave(head, "<kw1>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn150>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn160a>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn160b>".ToCharArray())) { i += 6; continue; }
            if (sheadhave(head, "<fn151>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn161a>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn161b>".ToCharArray())) { i += 6; continue; }
            if (sheadhave(head, "<fn162a>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn162b>".ToCharArray())) { i += 2; continue; }
            if (sheadhave(head, "<fn163a>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn163b>".ToCharArray())) { i += 6; continue; }
            if (sheadhave(head, "<fn164a>".ToCharArray())) { i += 6; continue; }
            if (sheadhave(head, "<fn164b>".ToCharArray())) { i += 2; continue; }
            if (sheadhave(head, "<kw2>".ToCharArray())) { i += 2; continue; }
            if (sheadhave(head, "<fn152>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn153a>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn153b>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn154>".ToCharArray())) { i += 3; continue; }
            if (sheadhave(head, "<fn155>".ToCharArray())) { i += 5; continue; }
            if (sheadhave(head, "<fn158>".ToCharArray())) { i += 6; continue; }
            if (sheadhave(head, "<fn156>".ToCharArray())) { i += 4; continue; }
            if (sheadhave(head, "<fn157>".ToCharArray())) { i += 3; continue; }
            s0 = new char[100];
            // Any other character starts a name, which runs until an operator, a parenthesis, a
            // space or '\0'.
            for (j = 0; i + j < s.Length; j++) {
                if (s[i + j] == '>' || s[i + j] == '<' || s[i + j] == '=' || s[i + j] == ';' || s[i + j] == '+' || s[i + j] == '-'
                    || s[i + j] == '*' || s[i + j] == '/' || s[i + j] == '(' || s[i + j] == ')' || s[i + j] == ' ' || s[i + j] == 0) break;
                s0[j] = s[i + j];
            }
            s0[j] = '\0';
            str = NewString(s0);
            bh = NameToIndex(str);
            if (bh != -1) {
                value = BLs[bh].strValue;
                try {
                    if (Math.Abs(double.Parse(value)) < 1e-20) value = "";
                    // Non-negative values go in as plain text, while negative values are wrapped
                    // between the <neg-open> and <neg-close> tokens before they are put in.
                    if (double.Parse(value) >= 0d) {
                        s0 = value.ToCharArray();
                    } else {
                        value = string.Concat("<neg-open>", value, "<neg-close>");
                        s0 = value.ToCharArray();
                    }
                } catch {
                    Debug.Log("<value error>");
                }
            }
            text = NewString(s);
            t = text.Substring(i + j, text.Length - i - j).ToCharArray();
            // The string is rebuilt as the text before the name, then the value, then the rest.
            // Scanning then goes on from i over the inserted text.
            s[i] = '\0';
            s = string.Concat(NewString(s), NewString(s0)).ToCharArray();
            s = string.Concat(NewString(s), NewString(t)).ToCharArray();
        }
        str = NewString(s);
        if (!alltreecal(str, ref result)) return 0;
        return 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int jdpd(object pds) {
        char[] s, t = new char[100], s0 = new char[100];
        double s2 = 0d, s3 = 0d; int i = 0, j, l = 0, zxt = 0, r;
        // The extra '\0' keeps the s[i + 1] lookup in the scan below inside the array when i is at
        // the last real character.
        s = (NewString((char[])pds) + "\0").ToCharArray();
        j = NewString(s).Length;
        // Strips one enclosing pair of parentheses only when the first '(' closes at the end, the
        // same rule stotree uses.
        if (s[0] == '(' && s[j - 1] == ')') {
            l = 1;
            for (i = 1; i < s.Length && s[i] != 0; i++) {
                if (s[i] == '(') l++;
                else if (s[i] == ')') l--;
                if (l == 0) break;
            }
            if (i == j - 1) {
                for (j = 1; j < i; j++) s[j - 1] = s[j];
                s[j - 1] = '\0';
            }
        }
        for (i = 0; i < s.Length && s[i] != 0; i++) {
            // Two-character operators are tested before single ones at each position, so ">=" is
            // not read as '>' followed by "=...". Left text goes into t, right text into s0, and
            // zxt records which operator was found.
            if (s[i + 1] == '=' && (s[i] == '>' || s[i] == '<' || s[i] == '!')) {
                for (j = 0; j < i; j++) t[j] = s[j];
                t[j] = '\0';
                s0 = NewString(s).Substring(i + 2, NewString(s).Length - i - 2).ToCharArray();
                if (s[i] == '>') zxt = 4;
                else if (s[i] == '<') zxt = 5;
                else if (s[i] == '!') zxt = 6;
                break;
            }
            if (s[i] == '>' || s[i] == '<' || s[i] == '=') {
                for (j = 0; j < i; j++) t[j] = s[j];
                t[j] = '\0';
                for (j = i + 1; j < s.Length && s[j] != 0; j++) s0[j - i - 1] = s[j];
                s0[j - i - 1] = '\0';
                if (s[i] == '>') zxt = 1;
                else if (s[i] == '<') zxt = 2;
                else if (s[i] == '=') zxt = 3;
                break;
            }
        }
        r = pancal(NewString(t), ref s2);
        if (r == -1) return 0;
        if (r == 0) return -1;
        r = pancal(NewString(s0), ref s3);
        if (r == -1) return 0;
        if (r == 0) return -1;
        if (zxt == 1) return s2 > s3 ? 1 : 0;
        if (zxt == 2) return s2 < s3 ? 1 : 0;
        // Equality allows a tolerance of 0.01, so 1.005 = 1 holds. The "!=" case compares exactly.
        if (zxt == 3) return Math.Abs(s2 - s3) < 0.01 ? 1 : 0;
        if (zxt == 4) return s2 >= s3 ? 1 : 0;
        if (zxt == 5) return s2 <= s3 ? 1 : 0;
        if (zxt == 6) return s2 == s3 ? 0 : 1;
        return 0;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int pd(object pds) {
        char[] s, t = new char[100], t0;
        int l = 0, k, z = 0, bh = 0, p = 1, r; string str;
        s = ((string)pds).ToCharArray();
        l = ((string)pds).Length;
        if (s[0] == '(' && s[l - 1] == ')') {
            bh = 1;
            for (k = 1; k < s.Length && s[k] != 0; k++) {
                if (s[k] == '(') bh++;
                else if (s[k] == ')') bh--;
                if (bh == 0) break;
            }
            if (k == l - 1) {
                for (l = 1; l < k; l++) s[l - 1] = s[l];
                s[l - 1] = '\0';
            }
        }
        for (k = 0; k < s.Length && s[k] != 0; k++) {
            str = NewString(s);
            t0 = str.Substring(k, str.Length - k).ToCharArray();
            if (sheadhave(t0, "<and>".ToCharArray()) || sheadhave(t0, "<or>".ToCharArray())) break;
        }
        // No tag was found anywhere, so the whole text is a single comparison.
        if (k == s.Length || s[k] == 0) return jdpd(s);
        l = 0;
        bh = 0;
        z = 0;
        for (k = 0; k < s.Length && s[k] != 0; k++) {
            if (s[k] == '(') bh++;
            else if (s[k] == ')') bh--;
            t[l] = s[k];
            l++;
            str = NewString(s);
            t0 = str.Substring(k, str.Length - k).ToCharArray();
            // Only tags at parenthesis depth 0 split the condition. Text inside parentheses stays
            // in the current piece and is split when that piece is evaluated recursively.
            if (bh == 0 && sheadhave(t0, "<and>".ToCharArray())) {
                t[l - 1] = '\0';
                l = 0;
                r = pd(NewString(t));
                if (r == -1) return -1;
                if (z == 0) p &= r;
                else if (z == 1) p |= r;
                z = 0;
                k++;
            }
            str = NewString(s);
            t0 = str.Substring(k, str.Length - k).ToCharArray();
            if (bh == 0 && sheadhave(t0, "<or>".ToCharArray())) {
                t[l - 1] = '\0';
                l = 0;
                r = pd(NewString(t));
                if (r == -1) return -1;
                if (z == 0) p &= r;
                else if (z == 1) p |= r;
                z = 1;
                k++;
            }
        }
        // The text after the last tag is the final piece, joined by the last operator seen.
        t[l] = '\0';
        r = pd(NewString(t));
        if (r == -1) return -1;
        if (z == 0) p &= r;
        else if (z == 1) p |= r;
        return p;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool sto01() {
        int kkk = 0; char[] s, s1 = new char[100], s2 = new char[100]; int i;
        s = myzx.s.ToCharArray();
        for (i = 0; i < s.Length && s[i] != '=' && s[i] != 0; i++) s1[i] = s[i];
        s1[i] = '\0';
        s2 = NewString(s).Substring(i + 1, NewString(s).Length - i - 1).ToCharArray();
        myzx.s0 = NewString(s1);
        myzx.s1 = NewString(s2);
        kkk = NameToIndex(myzx.s0);
        if (kkk < 0) return false;
        myzx.blbh = kkk;
        return true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool nowzx(object zxs) {
        double value = 0d;
        int ok;
        myzx.s = (string)zxs;
        if (!sto01()) return false;
        // The variable keeps its old value unless both the name lookup and the evaluation succeed.
        ok = pancal(myzx.s1, ref value);
        if (ok == 0) return false;
        BLs[myzx.blbh].strValue = value.ToString();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int runcx(int bhbh) {
        string s; int bh; char[] line=new char[100], dest=new char[100], tiaojian=new char[100], s0=new char[100];
        int i=0, j=0, result, ret;
        bh = bhbh;
        try {
            for(i=0;i<CXs[bh].cxs.Count;i++){
                s = CXs[bh].cxs[i];
                s = s.Replace("<blank>", string.Empty);
                line = s.ToCharArray();
                if(sheadhave(line, "当".ToCharArray())) {
                    // Builds the block's end marker. For example, "当A(x>1)" gives the marker
                    // "<end>当A".
                    for(j=0;line[j]!='(';j++) dest[j]=line[j];
                    dest[j]='\0';
                    s0 = NewString(dest).ToCharArray();
                    dest = "<end>".ToCharArray();
                    dest = string.Concat(NewString(dest), NewString(s0)).ToCharArray();
                    tiaojian = NewString(line).Substring(j + 1, NewString(line).Length - j - 1).ToCharArray();
                    // Goes to the end of the condition text and clears characters back to the last
                    // ')', which is cleared too, so "x>1)" becomes "x>1".
                    for(j=0;j<tiaojian.Length&&tiaojian[j]!=0;j++) { }
                    j--;
                    while(tiaojian[j]!=')'){ tiaojian[j]='\0'; j--; }
                    tiaojian[j]='\0';
                    result = pd(NewString(tiaojian));
                    if(result==-1){
                        errortype = 30; errorbh = bh; errorhs = i;
                        Debug.Log("<condition error>");
                        return 0;
                    }
                    if(result==1) continue;
                    while(i<CXs[bh].cxs.Count&&!sheadhave(CXs[bh].cxs[i].Trim().ToCharArray(), dest)) i++;
                    if(i<CXs[bh].cxs.Count) continue;
                    errortype = 31; errorbh = bh; errorhs = i;
                    Debug.Log("<block end missing>");
                    return 0;
                }
                if(sheadhave(line, "<end>".ToCharArray())) continue;
                if(sheadhave(line, "<skip1>".ToCharArray())) continue;
                if(sheadhave(line, "<skip2>".ToCharArray())) continue;
                if(sheadhave(line, "<skip3>".ToCharArray())) continue;
                if(sheadhave(line, "<skip4>".ToCharArray())) continue;
                if(sheadhave(line, "<skip5>".ToCharArray())) continue;
                if(sheadhave(line, "<skip6>".ToCharArray())) continue;
                if(sheadhave(line, "<skip7>".ToCharArray())) continue;
                if(sheadhave(line, "<start>".ToCharArray())) { Lab3D.iPlayStation = 2; continue; }
                if(sheadhave(line, "<stop>".ToCharArray())) { Lab3D.iPlayStation = 0; continue; }
                if(sheadhave(line, "<skip8>".ToCharArray())) continue;
                if(sheadhave(line, "退出体验".ToCharArray())) { Application.Quit(); continue; }
                // Any other non-empty line is run as an assignment, and a failure there stops the
                // block with error 5.
                if(NewString(line)!=string.Empty&&!nowzx(NewString(line))){
                    errortype = 5; errorbh = bh; errorhs = i;
                    Debug.Log("<assignment error>");
                    return 0;
                }
            }
            ret = 1;
        } catch { errortype = 1; errorbh = bh; errorhs = i; Debug.Log("运行错误："); ret = 0; }
        return ret;
    }
}
