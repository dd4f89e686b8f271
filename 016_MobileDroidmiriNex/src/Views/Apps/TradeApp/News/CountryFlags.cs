/*
 * Maps locale names and country codes to Android drawable resource ids for flag icons, using two
 * fixed lookup tables built once when the class is first used. Callers either ask for the id of
 * one key, and get an exception when the key is absent, or take a copy of every country-code key.
 * The two tables are independent: a culture name is never turned into a country code and looked up
 * again. Each supported locale therefore needs its own row, even where it points at the same
 * drawable as a country row. Nothing in the class writes to either table after initialization, so
 * lookups only ever read them.
 */
using System;
using JetBrains.Annotations;
using System.Collections.Generic;

using System.Linq;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// Being static, both tables are shared by every caller for the life of the process. A
    /// duplicate key added to either collection initializer makes the Add inside it throw during
    /// type initialization. Every later use of the class then fails with a
    /// TypeInitializationException, not just the one lookup that needed the new row.
    /// </summary>
    public static class CountryFlags
    {
        #region Fields

        /// <summary>
        /// Keyed by full culture names exactly as written and compared with the default
        /// case-sensitive ordinal string comparer, so "en-US" matches but "en-us" or plain "en"
        /// does not. Most keys are language-region pairs, but "zh-Hans" carries only a script
        /// subtag and "sr-Latn-RS" carries both script and region. Several keys share a drawable:
        /// "ru-RU" and "sah-RU" both give ic_ru_flag. "en-US" maps to ic_gb_flag, not ic_us_flag,
        /// so a locale row does not have to match the flag its region code would give in the
        /// country table.
        /// </summary>
        [NotNull]
        private static readonly Dictionary<string, int> _imageResourceIdByCultureInfoName =
            new Dictionary<string, int>
            {
                { "en-US", Resource.Drawable.ic_gb_flag },
                { "ru-RU", Resource.Drawable.ic_ru_flag },
                { "pt-PT", Resource.Drawable.ic_pt_flag },
                { "es-ES", Resource.Drawable.ic_es_flag },
                { "fr-FR", Resource.Drawable.ic_fr_flag },
                { "it-IT", Resource.Drawable.ic_it_flag },
                { "el-GR", Resource.Drawable.ic_gr_flag },
                { "tr-TR", Resource.Drawable.ic_tr_flag },
                { "de-DE", Resource.Drawable.ic_de_flag },
                { "hu-HU", Resource.Drawable.ic_hu_flag },
                { "pl-PL", Resource.Drawable.ic_pl_flag },
                { "ko-KR", Resource.Drawable.ic_kr_flag },
                { "zh-Hans", Resource.Drawable.ic_cn_flag },
                { "ja-JP", Resource.Drawable.ic_jp_flag },
                { "vi-VN", Resource.Drawable.ic_vn_flag },
                { "ar-SA", Resource.Drawable.ic_sa_flag },
                { "cs-CZ", Resource.Drawable.ic_cz_flag },
                { "sl-SI", Resource.Drawable.ic_si_flag },
                { "sk-SK", Resource.Drawable.ic_sk_flag },
                { "sr-Latn-RS", Resource.Drawable.ic_rs_flag },
                { "th-TH", Resource.Drawable.ic_th_flag },
                { "id-ID", Resource.Drawable.ic_id_flag },
                { "ms-MY", Resource.Drawable.ic_my_flag },
                { "sah-RU", Resource.Drawable.ic_ru_flag }
            };

        /// <summary>
        /// Keyed mostly by two-letter uppercase region codes, plus the three-letter "EMU". The
        /// match is exact and case-sensitive as in the culture table, so "de" or " DE" will not
        /// find "DE". "GB" and "UK" are separate keys with separate drawables (ic_gb_flag and
        /// ic_uk_flag), so the flag a caller gets depends on which of the two codes its data
        /// carries. The Resource.Drawable constants are generated from the app's drawable
        /// resources, so a row naming an image that does not exist stops the build rather than
        /// failing at lookup time.
        /// </summary>
        [NotNull]
        private static readonly Dictionary<string, int> _imageResourceIdByCountryCode =
            new Dictionary<string, int>
            {
                { "EMU", Resource.Drawable.ic_emu_flag },
                { "AD", Resource.Drawable.ic_ad_flag },
                { "AE", Resource.Drawable.ic_ae_flag },
                { "AF", Resource.Drawable.ic_af_flag },
                { "AG", Resource.Drawable.ic_ag_flag },
                { "AI", Resource.Drawable.ic_ai_flag },
                { "AL", Resource.Drawable.ic_al_flag },
                { "AM", Resource.Drawable.ic_am_flag },
                { "AO", Resource.Drawable.ic_ao_flag },
                { "AQ", Resource.Drawable.ic_aq_flag },
                { "AR", Resource.Drawable.ic_ar_flag },
                { "AS", Resource.Drawable.ic_as_flag },
                { "AT", Resource.Drawable.ic_at_flag },
                { "AU", Resource.Drawable.ic_au_flag },
                { "AW", Resource.Drawable.ic_aw_flag },
                { "AX", Resource.Drawable.ic_ax_flag },
                { "AZ", Resource.Drawable.ic_az_flag },
                { "BA", Resource.Drawable.ic_ba_flag },
                { "BB", Resource.Drawable.ic_bb_flag },
                { "BD", Resource.Drawable.ic_bd_flag },
                { "BE", Resource.Drawable.ic_be_flag },
                { "BF", Resource.Drawable.ic_bf_flag },
                { "BG", Resource.Drawable.ic_bg_flag },
                { "BH", Resource.Drawable.ic_bh_flag },
                { "BI", Resource.Drawable.ic_bi_flag },
                { "BJ", Resource.Drawable.ic_bj_flag },
                { "BL", Resource.Drawable.ic_bl_flag },
                { "BM", Resource.Drawable.ic_bm_flag },
                { "BN", Resource.Drawable.ic_bn_flag },
                { "BO", Resource.Drawable.ic_bo_flag },
                { "BQ", Resource.Drawable.ic_bq_flag },
                { "BR", Resource.Drawable.ic_br_flag },
                { "BS", Resource.Drawable.ic_bs_flag },
                { "BT", Resource.Drawable.ic_bt_flag },
                { "BV", Resource.Drawable.ic_bv_flag },
                { "BW", Resource.Drawable.ic_bw_flag },
                { "BY", Resource.Drawable.ic_by_flag },
                { "BZ", Resource.Drawable.ic_bz_flag },
                { "CA", Resource.Drawable.ic_ca_flag },
                { "CC", Resource.Drawable.ic_cc_flag },
                { "CD", Resource.Drawable.ic_cd_flag },
                { "CF", Resource.Drawable.ic_cf_flag },
                { "CG", Resource.Drawable.ic_cg_flag },
                { "CH", Resource.Drawable.ic_ch_flag },
                { "CI", Resource.Drawable.ic_ci_flag },
                { "CK", Resource.Drawable.ic_ck_flag },
                { "CL", Resource.Drawable.ic_cl_flag },
                { "CM", Resource.Drawable.ic_cm_flag },
                { "CN", Resource.Drawable.ic_cn_flag },
                { "CO", Resource.Drawable.ic_co_flag },
                { "CR", Resource.Drawable.ic_cr_flag },
                { "CU", Resource.Drawable.ic_cu_flag },
                { "CV", Resource.Drawable.ic_cv_flag },
                { "CW", Resource.Drawable.ic_cw_flag },
                { "CX", Resource.Drawable.ic_cx_flag },
                { "CY", Resource.Drawable.ic_cy_flag },
                { "CZ", Resource.Drawable.ic_cz_flag },
                { "DE", Resource.Drawable.ic_de_flag },
                { "DJ", Resource.Drawable.ic_dj_flag },
                { "DK", Resource.Drawable.ic_dk_flag },
                { "DM", Resource.Drawable.ic_dm_flag },
                { "DO", Resource.Drawable.ic_do_flag },
                { "DZ", Resource.Drawable.ic_dz_flag },
                { "EC", Resource.Drawable.ic_ec_flag },
                { "EE", Resource.Drawable.ic_ee_flag },
                { "EG", Resource.Drawable.ic_eg_flag },
                { "EH", Resource.Drawable.ic_eh_flag },
                { "ER", Resource.Drawable.ic_er_flag },
                { "ES", Resource.Drawable.ic_es_flag },
                { "ET", Resource.Drawable.ic_et_flag },
                { "FI", Resource.Drawable.ic_fi_flag },
                { "FJ", Resource.Drawable.ic_fj_flag },
                { "FK", Resource.Drawable.ic_fk_flag },
                { "FM", Resource.Drawable.ic_fm_flag },
                { "FO", Resource.Drawable.ic_fo_flag },
                { "FR", Resource.Drawable.ic_fr_flag },
                { "GA", Resource.Drawable.ic_ga_flag },
                { "GB", Resource.Drawable.ic_gb_flag },
                { "GD", Resource.Drawable.ic_gd_flag },
                { "GE", Resource.Drawable.ic_ge_flag },
                { "GF", Resource.Drawable.ic_gf_flag },
                { "GG", Resource.Drawable.ic_gg_flag },
                { "GH", Resource.Drawable.ic_gh_flag },
                { "GI", Resource.Drawable.ic_gi_flag },
                { "GL", Resource.Drawable.ic_gl_flag },
                { "GM", Resource.Drawable.ic_gm_flag },
                { "GN", Resource.Drawable.ic_gn_flag },
                { "GP", Resource.Drawable.ic_gp_flag },
                { "GQ", Resource.Drawable.ic_gq_flag },
                { "GR", Resource.Drawable.ic_gr_flag },
                { "GS", Resource.Drawable.ic_gs_flag },
                { "GT", Resource.Drawable.ic_gt_flag },
                { "GU", Resource.Drawable.ic_gu_flag },
                { "GW", Resource.Drawable.ic_gw_flag },
                { "GY", Resource.Drawable.ic_gy_flag },
                { "HK", Resource.Drawable.ic_hk_flag },
                { "HM", Resource.Drawable.ic_hm_flag },
                { "HN", Resource.Drawable.ic_hn_flag },
                { "HR", Resource.Drawable.ic_hr_flag },
                { "HT", Resource.Drawable.ic_ht_flag },
                { "HU", Resource.Drawable.ic_hu_flag },
                { "ID", Resource.Drawable.ic_id_flag },
                { "IE", Resource.Drawable.ic_ie_flag },
                { "IL", Resource.Drawable.ic_il_flag },
                { "IM", Resource.Drawable.ic_im_flag },
                { "IN", Resource.Drawable.ic_in_flag },
                { "IO", Resource.Drawable.ic_io_flag },
                { "IQ", Resource.Drawable.ic_iq_flag },
                { "IR", Resource.Drawable.ic_ir_flag },
                { "IS", Resource.Drawable.ic_is_flag },
                { "IT", Resource.Drawable.ic_it_flag },
                { "JE", Resource.Drawable.ic_je_flag },
                { "JM", Resource.Drawable.ic_jm_flag },
                { "JO", Resource.Drawable.ic_jo_flag },
                { "JP", Resource.Drawable.ic_jp_flag },
                { "KE", Resource.Drawable.ic_ke_flag },
                { "KG", Resource.Drawable.ic_kg_flag },
                { "KH", Resource.Drawable.ic_kh_flag },
                { "KI", Resource.Drawable.ic_ki_flag },
                { "KM", Resource.Drawable.ic_km_flag },
                { "KN", Resource.Drawable.ic_kn_flag },
                { "KP", Resource.Drawable.ic_kp_flag },
                { "KR", Resource.Drawable.ic_kr_flag },
                { "KW", Resource.Drawable.ic_kw_flag },
                { "KY", Resource.Drawable.ic_ky_flag },
                { "KZ", Resource.Drawable.ic_kz_flag },
                { "LA", Resource.Drawable.ic_la_flag },
                { "LB", Resource.Drawable.ic_lb_flag },
                { "LC", Resource.Drawable.ic_lc_flag },
                { "LI", Resource.Drawable.ic_li_flag },
                { "LK", Resource.Drawable.ic_lk_flag },
                { "LR", Resource.Drawable.ic_lr_flag },
                { "LS", Resource.Drawable.ic_ls_flag },
                { "LT", Resource.Drawable.ic_lt_flag },
                { "LU", Resource.Drawable.ic_lu_flag },
                { "LV", Resource.Drawable.ic_lv_flag },
                { "LY", Resource.Drawable.ic_ly_flag },
                { "MA", Resource.Drawable.ic_ma_flag },
                { "MC", Resource.Drawable.ic_mc_flag },
                { "MD", Resource.Drawable.ic_md_flag },
                { "ME", Resource.Drawable.ic_me_flag },
                { "MF", Resource.Drawable.ic_mf_flag },
                { "MG", Resource.Drawable.ic_mg_flag },
                { "MH", Resource.Drawable.ic_mh_flag },
                { "MK", Resource.Drawable.ic_mk_flag },
                { "ML", Resource.Drawable.ic_ml_flag },
                { "MM", Resource.Drawable.ic_mm_flag },
                { "MN", Resource.Drawable.ic_mn_flag },
                { "MO", Resource.Drawable.ic_mo_flag },
                { "MP", Resource.Drawable.ic_mp_flag },
                { "MQ", Resource.Drawable.ic_mq_flag },
                { "MR", Resource.Drawable.ic_mr_flag },
                { "MS", Resource.Drawable.ic_ms_flag },
                { "MT", Resource.Drawable.ic_mt_flag },
                { "MU", Resource.Drawable.ic_mu_flag },
                { "MV", Resource.Drawable.ic_mv_flag },
                { "MW", Resource.Drawable.ic_mw_flag },
                { "MX", Resource.Drawable.ic_mx_flag },
                { "MY", Resource.Drawable.ic_my_flag },
                { "MZ", Resource.Drawable.ic_mz_flag },
                { "NA", Resource.Drawable.ic_na_flag },
                { "NC", Resource.Drawable.ic_nc_flag },
                { "NE", Resource.Drawable.ic_ne_flag },
                { "NF", Resource.Drawable.ic_nf_flag },
                { "NG", Resource.Drawable.ic_ng_flag },
                { "NI", Resource.Drawable.ic_ni_flag },
                { "NL", Resource.Drawable.ic_nl_flag },
                { "NO", Resource.Drawable.ic_no_flag },
                { "NP", Resource.Drawable.ic_np_flag },
                { "NR", Resource.Drawable.ic_nr_flag },
                { "NU", Resource.Drawable.ic_nu_flag },
                { "NZ", Resource.Drawable.ic_nz_flag },
                { "OM", Resource.Drawable.ic_om_flag },
                { "PA", Resource.Drawable.ic_pa_flag },
                { "PE", Resource.Drawable.ic_pe_flag },
                { "PF", Resource.Drawable.ic_pf_flag },
                { "PG", Resource.Drawable.ic_pg_flag },
                { "PH", Resource.Drawable.ic_ph_flag },
                { "PK", Resource.Drawable.ic_pk_flag },
                { "PL", Resource.Drawable.ic_pl_flag },
                { "PM", Resource.Drawable.ic_pm_flag },
                { "PN", Resource.Drawable.ic_pn_flag },
                { "PR", Resource.Drawable.ic_pr_flag },
                { "PS", Resource.Drawable.ic_ps_flag },
                { "PT", Resource.Drawable.ic_pt_flag },
                { "PW", Resource.Drawable.ic_pw_flag },
                { "PY", Resource.Drawable.ic_py_flag },
                { "QA", Resource.Drawable.ic_qa_flag },
                { "RE", Resource.Drawable.ic_re_flag },
                { "RO", Resource.Drawable.ic_ro_flag },
                { "RS", Resource.Drawable.ic_rs_flag },
                { "RU", Resource.Drawable.ic_ru_flag },
                { "RW", Resource.Drawable.ic_rw_flag },
                { "SA", Resource.Drawable.ic_sa_flag },
                { "SB", Resource.Drawable.ic_sb_flag },
                { "SC", Resource.Drawable.ic_sc_flag },
                { "SD", Resource.Drawable.ic_sd_flag },
                { "SE", Resource.Drawable.ic_se_flag },
                { "SG", Resource.Drawable.ic_sg_flag },
                { "SH", Resource.Drawable.ic_sh_flag },
                { "SI", Resource.Drawable.ic_si_flag },
                { "SJ", Resource.Drawable.ic_sj_flag },
                { "SK", Resource.Drawable.ic_sk_flag },
                { "SL", Resource.Drawable.ic_sl_flag },
                { "SM", Resource.Drawable.ic_sm_flag },
                { "SN", Resource.Drawable.ic_sn_flag },
                { "SO", Resource.Drawable.ic_so_flag },
                { "SR", Resource.Drawable.ic_sr_flag },
                { "SS", Resource.Drawable.ic_ss_flag },
                { "ST", Resource.Drawable.ic_st_flag },
                { "SV", Resource.Drawable.ic_sv_flag },
                { "SX", Resource.Drawable.ic_sx_flag },
                { "SY", Resource.Drawable.ic_sy_flag },
                { "SZ", Resource.Drawable.ic_sz_flag },
                { "TC", Resource.Drawable.ic_tc_flag },
                { "TD", Resource.Drawable.ic_td_flag },
                { "TF", Resource.Drawable.ic_tf_flag },
                { "TG", Resource.Drawable.ic_tg_flag },
                { "TH", Resource.Drawable.ic_th_flag },
                { "TJ", Resource.Drawable.ic_tj_flag },
                { "TK", Resource.Drawable.ic_tk_flag },
                { "TL", Resource.Drawable.ic_tl_flag },
                { "TM", Resource.Drawable.ic_tm_flag },
                { "TN", Resource.Drawable.ic_tn_flag },
                { "TO", Resource.Drawable.ic_to_flag },
                { "TR", Resource.Drawable.ic_tr_flag },
                { "TT", Resource.Drawable.ic_tt_flag },
                { "TV", Resource.Drawable.ic_tv_flag },
                { "TW", Resource.Drawable.ic_tw_flag },
                { "TZ", Resource.Drawable.ic_tz_flag },
                { "UA", Resource.Drawable.ic_ua_flag },
                { "UG", Resource.Drawable.ic_ug_flag },
                { "UK", Resource.Drawable.ic_uk_flag },
                { "UM", Resource.Drawable.ic_um_flag },
                { "US", Resource.Drawable.ic_us_flag },
                { "UY", Resource.Drawable.ic_uy_flag },
                { "UZ", Resource.Drawable.ic_uz_flag },
                { "VA", Resource.Drawable.ic_va_flag },
                { "VC", Resource.Drawable.ic_vc_flag },
                { "VE", Resource.Drawable.ic_ve_flag },
                { "VG", Resource.Drawable.ic_vg_flag },
                { "VI", Resource.Drawable.ic_vi_flag },
                { "VN", Resource.Drawable.ic_vn_flag },
                { "VU", Resource.Drawable.ic_vu_flag },
                { "WF", Resource.Drawable.ic_wf_flag },
                { "WS", Resource.Drawable.ic_ws_flag },
                { "YE", Resource.Drawable.ic_ye_flag },
                { "YT", Resource.Drawable.ic_yt_flag },
                { "ZA", Resource.Drawable.ic_za_flag },
                { "ZM", Resource.Drawable.ic_zm_flag },
                { "ZW", Resource.Drawable.ic_zw_flag }
            };

        #endregion

        /// <summary>
        /// Returns every key of the country table, including "EMU" and both "GB" and "UK", for
        /// callers that need to list or check codes before asking for a flag. The non-null
        /// annotations hold because the table field is never null and dictionary keys cannot be
        /// null.
        /// </summary>
        [NotNull, ItemNotNull]
        public static string[] GetAllCountryCodes()
        {
            // ToArray builds a new array on each call, so a caller may sort or change it without
            // touching the table. The order follows the dictionary's enumeration, which Dictionary
            // does not promise, so callers that need a stable order should sort it themselves.
            return _imageResourceIdByCountryCode.Keys.ToArray();
        }
        /// <summary>
        /// Looks up the flag drawable for a country code. Example: "FR" returns
        /// Resource.Drawable.ic_fr_flag, while "fr" or "XX" finds no entry and throws
        /// ArgumentOutOfRangeException. A null code makes TryGetValue itself throw
        /// ArgumentNullException before the method's own exception is reached.
        /// </summary>
        public static int GetImageResourceIdByCountryCode([NotNull] string countryCode)
        {
            // TryGetValue does a single hash lookup and reports absence instead of throwing
            // KeyNotFoundException, which lets the method raise its own exception naming the code
            // that failed.
            if (_imageResourceIdByCountryCode.TryGetValue(countryCode, out int imageResourceId))
            {
                return imageResourceId;
            }
            // Reached only when the code is absent; no fallback flag exists, so callers showing
            // codes from outside data must catch this or check GetAllCountryCodes first.
            throw new ArgumentOutOfRangeException($"Cannot find flag icon for countryCode {countryCode}");
        }

        /// <summary>
        /// Same lookup as the country version, against the culture table. Example: "en-US" returns
        /// ic_gb_flag and "sah-RU" returns ic_ru_flag, while "en-GB", "zh-CN" or the neutral "de"
        /// throw because only the listed names exist. Null throws ArgumentNullException from
        /// TryGetValue.
        /// </summary>
        public static int GetImageResourceIdByCultureInfoName([NotNull] string cultureInfoName)
        {
            if (_imageResourceIdByCultureInfoName.TryGetValue(cultureInfoName, out int imageResourceId))
            {
                return imageResourceId;
            }

            // No entry for the name, so the caller gets an exception rather than a default
            // drawable; a newly supported locale has to be added to the culture table before this
            // is called with it.
            throw new ArgumentOutOfRangeException($"Cannot find flag icon for cultureInfo name {cultureInfoName}");
        }
    }
}
