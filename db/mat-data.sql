-- MAT starting data: EAN counter, prepayment (TUP) article, payment method, wristband document type and wristband 'S1' lines.
SET search_path = dbo, public;
INSERT INTO pti_barcod (int_ean78, int_1) VALUES (1000000, 1);
INSERT INTO cjenici (sifra_blagajne, sifra_cjenika, aktivna, jedinica_mjere, sifra_robe, plu, roba, roba_duzi_naziv, sif_gr, ima_normativ, posto_poreza)
 VALUES ('1', '1', 1, 'kom', '900', '900', 'Predujam narukvica', 'Predujam narukvica', 'TUP', 'NE', 0);
INSERT INTO nacini_placanja (sifra_nacina_placanja, sifra_blagajne, opis, tip_kupca, sifra_vrste_poreza, oporezivo, sifra_fiskal, opis_fiskal, aktivan)
 VALUES ('GOT', '1', 'Gotovina', 'F', 'POR', '1', 'G', 'Gotovina', 1);
INSERT INTO vrste_dokumenta (sifra, sifra_blagajne, opis, text_za_ispis, broj_kopija, aktivan) VALUES ('NAR', '1', 'Račun narukvica', 'RAČUN', 1, 1);
INSERT INTO pti_stavke (sifra_blagajne, broj_racuna, stol, sifra_robe, roba, sif_gr, ima_normativ, kolicina, prodajna, cijena_popusta,
 sifra_nacina_placanja, aktivna, knjizio, datum_promjene, vrijeme) VALUES
 ('1', 'R0000001', 'S1', '900', 'Predujam narukvica', 'TUP', 'NE', 1, 100.00, 100.00, 'GOT', 1, 'Ivan Horvat', CURRENT_DATE, '09:00:00'),
 ('1', 'R0000002', 'S1', '102', 'Sok 0,25', 'PIC', 'NE', 2, 3.50, 3.50, 'NAR', 1, 'Ivan Horvat', CURRENT_DATE, '10:15:00'),
 ('1', 'R0000003', 'S1', '103', 'Sendvič', 'HRA', 'NE', 1, 5.00, 5.00, 'NAR', 1, 'Ivan Horvat', CURRENT_DATE, '12:30:00');
