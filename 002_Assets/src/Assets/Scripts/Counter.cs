/*
 * Keeps the score in static fields. auto_counter_up adds pps times the seconds elapsed since
 * befor_time to total_point, carrying fractions in mini_point, then redraws the total.
 * re_calculation_pps rebuilds pps from item levels plus bonuses for scouted girls and owned reset
 * items, and saves total_point and befor_time to PlayerPrefs. Both numbers are drawn into 19 digit
 * sprite slots with comma sprites, filled from the ones digit upward. item_lv and
 * reset_item_get_flags start null, so they must be assigned before re_calculation_pps runs; all
 * arrays are read from index 1.
 */
using UnityEngine;

public class Counter {
    public static ulong total_point = 0;
    public static ulong pps = 0;
    public static double befor_time = 0;
    /// <summary>
    /// Fractional points not yet added to total_point. Used only when pps is 5000 or less, and
    /// carried as a whole point once it goes above 1.
    /// </summary>
    public static float mini_point = 0;
    public static ulong boost = 1;
    public static float boost_time = 0;
    public static int boost_on_number = 1;
    /// <summary>
    /// Level per item, indexed like Setting.ITEM_EFFECTIVE. Each full 100 levels multiplies that
    /// item's per-level yield by ten in re_calculation_pps.
    /// </summary>
    public static ulong[] item_lv;
    public static bool[] reset_item_get_flags;

    /*
     toolに入っている値によってTOTALを増やす関数
    */
    public static void auto_counter_up(){
        double now_time = get_unix_microtime();
        float delta_time = (float)(now_time - befor_time);
        // A clock that went backwards skips the tick without moving befor_time, so the next tick
        // measures again from the old timestamp.
        if(delta_time < 0){
            return;
        }
        if(pps > 5000){ //都合上、5000を越えないと正確な計算が出ない
            // For large rates the product is truncated and its fraction is dropped rather than
            // kept in mini_point.
            ulong increse_total_point = (ulong)(pps * delta_time);
            total_point += increse_total_point;
        }else{
            // Small rates keep the fraction. For example, pps 3 over 0.5 s gives 1.5, which adds 1
            // to total_point and 0.5 to mini_point. The carry needs mini_point strictly above 1.
            double increse_mini_point = (double)pps * delta_time;
            total_point += (ulong)increse_mini_point;
            float @decimal = (float)increse_mini_point % 1;
            mini_point += @decimal;
            if(mini_point > 1){ //小数点の足し算
                total_point++;
                mini_point--;
            }
        }
        
        //カンスト時の処理
        if(total_point >= 9999999999999999999){
            total_point = 9999999999999999999;
        }
        
        befor_time = now_time;
        set_total_counter_image();
    }
    
    /*
     正しいTOTAL増加数を返す関数(外部で参照するようにしてNoteのPPSも計算出来る)
    */
    public static void re_calculation_pps(){
        // The new rate is built in locals and assigned to pps only at the end, so pps keeps its
        // old value until the whole sum is done.
        ulong pps_before = 0;
        ulong item_pps = 0;
        //効果計算
        for(int i=1;i<=Setting.ITEM_EFFECTIVE.Length-1;i++){
            // 無視してよい場合
            if(item_lv[i] == 0){
                continue;
            }
            
            // Splits the level into 100-level blocks. Level 250 with ITEM_EFFECTIVE 3 gives number
            // 3 and modula 50, so the steps add 3*1*100, 30*100 and 300*50, for 18300 in total. A
            // level of exactly 200 makes the third step add 0.
            int number = (int)item_lv[i] / 100 + 1;
            ulong modula = item_lv[i] % 100;
            //スキ度×最大作成数を計算する
            for(int j=1;j<=number;j++){
                // The ceiling is checked before each step, so adding stops once item_pps has
                // reached it.
                if(item_pps >= 9999999999999999999){
                    item_pps = 9999999999999999999;
                    break;
                }
                
                ulong tmp = Setting.ITEM_EFFECTIVE[i] * (ulong)System.Math.Pow(10,j-1);
                if(j == number){
                    item_pps += tmp * modula;
                }else{
                    item_pps += tmp * 100;
                }
            }
        }
        
        pps_before = item_pps;
        if(pps_before >= 9999999999999999999){
            pps_before = 9999999999999999999;
        }
        
        if(pps_before < 9999999999999999999){
            // Girl bonuses are percentages of the item sum: item_pps 1000 with GIRL_EFFECTIVE_PPS
            // 20 adds 200. Each bonus is taken from item_pps, not from the running total, so
            // bonuses add up rather than compound.
            for(int i = 1; i <= Setting.GIRL_EFFECTIVE_PPS.Length - 1; i++){
                if(GirlListScript.girls_scouted_flag[i]){
                    pps_before += item_pps * Setting.GIRL_EFFECTIVE_PPS[i] / 100;
                    if(pps_before > 9999999999999999999){
                        pps_before = 9999999999999999999;
                        break;
                    }
                }
            }
        }
        
        if(pps_before >= 9999999999999999999){
            pps_before = 9999999999999999999;
        }
        if(pps_before < 9999999999999999999){
            // Owned reset items add further bonuses on the same item_pps base.
            for(int i=1;i<=Setting.RESET_ITEM_EFFECTIVE.Length - 1;i++){
                if(reset_item_get_flags[i]){
                    pps_before += item_pps * (Setting.RESET_ITEM_EFFECTIVE[i] / 100);
                    if(pps_before > 9999999999999999999){
                        pps_before = 9999999999999999999;
                        break;
                    }
                }
            }
        }
        
        if(pps_before >= 9999999999999999999){
            pps_before = 9999999999999999999;
        }
        
        // PlayerPrefs has no 64-bit integer type, so the ulong total and the double timestamp are
        // saved as strings. Every pps recalculation therefore also saves progress.
        PlayerPrefs.SetString("total_point",total_point.ToString());
        PlayerPrefs.SetString("befor_time",befor_time.ToString());
        pps = pps_before;
    }
    
    /*
     左上のTOTALを設定する
    */
    public static void set_total_counter_image(){
        string str_total_point = total_point.ToString();
        // Reversing puts the ones digit first, so slot total_point_1 gets the ones digit and slots
        // past the number's length get the dummy sprite.
        str_total_point = Reverse(str_total_point);
        for(int i=1; i<=19; i++){
            if(i>str_total_point.Length){
                GameObject.Find("total_point_" + i).GetComponent<UISprite>().spriteName = "total_point_dummy";
            }else{
                GameObject.Find("total_point_" + i).GetComponent<UISprite>().spriteName = "total_point_" + str_total_point.Substring((i-1),1);
            }
        }
        // Comma k appears once the number has at least 3k+1 digits: 1234567 has 7 digits and shows
        // commas 1 and 2.
        if(str_total_point.Length < 19){
            GameObject.Find("total_point_comma_6").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_6").GetComponent<UISprite>().spriteName = "total_point_,";
        }
        if(str_total_point.Length < 16){
            GameObject.Find("total_point_comma_5").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_5").GetComponent<UISprite>().spriteName = "total_point_,";
        }
        if(str_total_point.Length < 13){
            GameObject.Find("total_point_comma_4").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_4").GetComponent<UISprite>().spriteName = "total_point_,";
        }
        if(str_total_point.Length < 10){
            GameObject.Find("total_point_comma_3").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_3").GetComponent<UISprite>().spriteName = "total_point_,";
        }
        if(str_total_point.Length < 7){
            GameObject.Find("total_point_comma_2").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_2").GetComponent<UISprite>().spriteName = "total_point_,";
        }
        if(str_total_point.Length < 4){
            GameObject.Find("total_point_comma_1").GetComponent<UISprite>().spriteName = "total_point_,_dummy";
        }else{
            GameObject.Find("total_point_comma_1").GetComponent<UISprite>().spriteName = "total_point_,";
        }
    }
    
    /*
     上のPPSを設定する
    */
    public static void set_pps_image(){
        // Uses the same digit and comma layout as set_total_counter_image, drawn into the
        // header_pps_ slots.
        string str_pps = pps.ToString();
        str_pps = Reverse(str_pps);
        for(int i=1; i<=19; i++){
            if(i>str_pps.Length){
                GameObject.Find("header_pps_" + i).GetComponent<UISprite>().spriteName = "pps_dummy";
            }else{
                GameObject.Find("header_pps_" + i).GetComponent<UISprite>().spriteName = "pps_" + str_pps.Substring((i-1),1);
            }
        }
        if(str_pps.Length < 19){
            GameObject.Find("header_pps_comma_6").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_6").GetComponent<UISprite>().spriteName = "pps_,";
        }
        if(str_pps.Length < 16){
            GameObject.Find("header_pps_comma_5").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_5").GetComponent<UISprite>().spriteName = "pps_,";
        }
        if(str_pps.Length < 13){
            GameObject.Find("header_pps_comma_4").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_4").GetComponent<UISprite>().spriteName = "pps_,";
        }
        if(str_pps.Length < 10){
            GameObject.Find("header_pps_comma_3").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_3").GetComponent<UISprite>().spriteName = "pps_,";
        }
        if(str_pps.Length < 7){
            GameObject.Find("header_pps_comma_2").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_2").GetComponent<UISprite>().spriteName = "pps_,";
        }
        if(str_pps.Length < 4){
            GameObject.Find("header_pps_comma_1").GetComponent<UISprite>().spriteName = "pps_,_dummy";
        }else{
            GameObject.Find("header_pps_comma_1").GetComponent<UISprite>().spriteName = "pps_,";
        }
    }
    
    /*
     unix時間をミリ秒単位で取得する
    */
    public static double get_unix_microtime(){
        // Returns whole seconds since a fixed UTC base plus the milliseconds as three decimals, so
        // 100 s and 5 ms become 100.005. auto_counter_up only uses differences between two
        // results, so the base cancels out.
        System.DateTime now = System.DateTime.UtcNow;
        System.DateTime baseDateTime = new System.DateTime(1970,1,1,8,0,0,System.DateTimeKind.Utc);
        int time = (int)(now - baseDateTime).TotalSeconds;
        
        int ms = now.Millisecond;
        string ms_text = string.Empty;
        // Zero-pads the milliseconds to three digits; without the padding, 5 ms would parse as .5
        // s.
        if(ms<10){
            ms_text = "00";
        }else if(ms<100){
            ms_text = "0";
        }
        return double.Parse(time + "." + ms_text + ms, System.Globalization.CultureInfo.InvariantCulture);
    }
    
    /*
     文字列を逆さにして返してくれる
    */
    public static string Reverse(string s) {
        // Fills the array from the end of s. An empty string gives an empty string.
        char [] charArray = new char[s.Length];
        for (int i = s.Length - 1, j = 0; 0 <= i; i--, j++){
            charArray[j] = s[i];
        }
        return new string(charArray);
    }
}
